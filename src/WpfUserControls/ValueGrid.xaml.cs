/*
 * Shows one cell per curve configuration in a grid and writes incoming data values into those
 * cells. The grid's column and row counts come from a lookup table. UpdateGrid rebuilds rows,
 * columns, child controls and the view-model list together, and TakeValues and UpdateValue work
 * only through that list. UpdateGrid and TakeValues first move onto the UI thread: a rebuild
 * called from another thread waits for the dispatcher, while value updates are queued without
 * waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.VelvaVio;

namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for ValueGrid.xaml
    /// </summary>
    public partial class ValueGrid
    {
        private readonly IApplicationContext _context;

        /// <summary>
        /// Row n holds the column count, then the row count, for n cells; for example, 7
        /// configurations read row 7, which gives 4 columns by 2 rows, or 8 slots.
        /// </summary>
        public static readonly int[,] ArrangementMatrix =
            new int[,]
            {
                { 0, 0 },
                { 1, 1 },
                { 2, 1 },
                { 3, 1 },
                { 2, 2 },
                { 3, 2 },
                { 3, 2 },
                { 4, 2 },
                { 4, 2 },
                { 3, 3 },
                { 4, 3 },
                { 4, 3 },
                { 4, 3 },
                { 5, 3 },
                { 5, 3 },
                { 5, 3 },
                { 4, 4 },
                { 5, 4 },
                { 5, 4 },
                { 5, 4 },
                { 5, 4 },
                { 6, 4 },
                { 6, 4 },
                { 6, 4 },
                { 6, 4 },
                { 5, 5 },
                { 6, 5 },
                { 6, 5 },
                { 6, 5 },
                { 6, 5 },
                { 6, 5 }
            };

        public List<CurveConfiguration> Configs { get; set; }

        private readonly List<ValueGridValueViewModel> _viewModels = new List<ValueGridValueViewModel>();

        public ValueGrid(IApplicationContext context, List<CurveConfiguration> configs)
        {
            _context = context;
            Configs = configs;
            InitializeComponent();
            UpdateGrid();
        }

        public void UpdateGrid()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(UpdateGrid));
                return;
            }

            int max = Configs.Count;
            // GetUpperBound(0) is 30, so at most 30 cells are made and further configurations get
            // none; 40 configurations read row 30, which gives 6 columns by 5 rows.
            if (max > ArrangementMatrix.GetUpperBound(0))
            {
                max = ArrangementMatrix.GetUpperBound(0);
            }
            int width = ArrangementMatrix[max, 0];
            int height = ArrangementMatrix[max, 1];

            // Definitions, children and view models are all cleared here, so the view-model list
            // holds exactly the cells now on screen.
            ContentGrid.RowDefinitions.Clear();
            ContentGrid.ColumnDefinitions.Clear();

            ContentGrid.Children.Clear();

            _viewModels.Clear();

            int count = 0;
            // Cells fill each row from left to right, and columns are added during the first row
            // only, so each column is defined once. With 5 configurations the grid is 3 by 2, and
            // the last slot stays empty because count has reached max.
            for (int i = 0; i < height; i++)
            {
                // create row def
                ContentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // create the column defs
                for (int j = 0; j < width; j++)
                {
                    if (i == 0)
                    {
                        ContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    }
                    if (count < max)
                    {
                        // create the cells
                        var viewModel = new ValueGridValueViewModel(_context, Configs[count]);

                        var child = new ValueGridValue { DataContext = viewModel };
                        Grid.SetColumn(child, j);
                        Grid.SetRow(child, i);
                        ContentGrid.Children.Add(child);
                        _viewModels.Add(viewModel);
                        count ++;
                    }
                }
            }
        }
        
        public void TakeValues(IList<IDataContainer> items)
        {
            if (!Dispatcher.CheckAccess())
            {
                // BeginInvoke returns at once, so callers on other threads do not wait for the
                // cells to change.
                Dispatcher.BeginInvoke(new Action(() => TakeValues(items)));
                return;
            }
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            foreach (var item in items)
            {
                // Every item is checked against every cell; if several items carry the same
                // identifier, the last one's value is the one shown.
                foreach (var viewModel in _viewModels)
                {
                    if(viewModel.ValueIdentifier == null) continue;
                    if(!item.HasValue(viewModel.ValueIdentifier)) continue;
                    var value = item.GetValue(viewModel.ValueIdentifier);
                    viewModel.Value = value.ToString();
                }
            }
            stopWatch.Stop();
        }

        public void UpdateValue(ValueIdentifier smartDiValueId, string title, string fieldunit)
        {
            // Matches cells by value identifier and renames only the first match; cells without an
            // identifier never match.
            var value = _viewModels.Find(x => x.ValueIdentifier != null && x.ValueIdentifier.Equals(smartDiValueId));
            if (value != null)
            {
                value.ValueName = title;
                value.ValueUnit = fieldunit;
            }
        }
    }
}
