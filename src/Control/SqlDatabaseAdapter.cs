/*
 * Declares an adapter class whose single method takes a list of dataset telegrams.
 */
using System.Collections.Generic;
using OceanView.Model.VelvaVio;

namespace OceanView.Control
{
    class SqlDatabaseAdapter
    {
        public void WriteTelegramsToDatabase(List<DatasetTelegram> telegrams)
        {
        }
    }
}
