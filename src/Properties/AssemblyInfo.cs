[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OceanView.Tests")]
