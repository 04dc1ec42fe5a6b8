// Stand-in for OpcBasic: OpcForm, the PLC monitor window; editing a TagValue cell writes that tag into the simulated PLC.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OpcBasic
{
    public class OpcForm : Form
    {
        private const int ValueColumn = 4;
        private readonly DataGridView grid = new DataGridView();
        private readonly Timer timer = new Timer();
        private bool refreshing;

        public OpcForm(int isDemo)
        {
            Text = "PLC监控";
            Size = new Size(800, 500);
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string name in new[] { "TagID", "OpName", "ItemName", "TagTypeCodeID", "TagValue" })
            {
                grid.Columns.Add(name, name);
            }
            for (int i = 0; i < ValueColumn; i++)
            {
                grid.Columns[i].ReadOnly = true;
            }
            foreach (TagFormat tf in PlcLinkForm.Tags)
            {
                int row = grid.Rows.Add(tf.TagID, tf.OpName, tf.ItemName, tf.TagTypeCodeID, PlcLinkForm.ValueText(tf.TagValue));
                grid.Rows[row].Tag = tf;
            }
            grid.CellValueChanged += Grid_CellValueChanged;
            Controls.Add(grid);
            timer.Interval = 500;
            timer.Tick += Timer_Tick;
            timer.Start();
            FormClosed += (s, e) => timer.Dispose();
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (refreshing || e.RowIndex < 0 || e.ColumnIndex != ValueColumn) return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            PlcLinkForm.WritePLC(((TagFormat)row.Tag).TagID, Convert.ToString(row.Cells[ValueColumn].Value));
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            refreshing = true;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (grid.IsCurrentCellInEditMode && grid.CurrentCell.RowIndex == row.Index) continue;
                string text = PlcLinkForm.ValueText(((TagFormat)row.Tag).TagValue);
                if (!text.Equals(row.Cells[ValueColumn].Value))
                {
                    row.Cells[ValueColumn].Value = text;
                }
            }
            refreshing = false;
        }
    }
}
