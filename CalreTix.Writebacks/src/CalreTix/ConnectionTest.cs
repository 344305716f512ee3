/*
 * Builds a small dialog that checks the given connection once, while it is being constructed, and
 * shows either the database code it reached or the failure message in a centred label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using md.Library;

namespace CalreTix
{
    /// <summary>
    /// Tests the connection it is given and shows whether it connects.
    /// </summary>
    public class ConnectionTest : Form
    {
        public Label Result { get; } = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public ConnectionTest(Connection conn)
        {
            Text = "Test Connection";
            Size = new Size(420, 160);
            var close = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(Result);
            Controls.Add(close);
            // Because the button carries DialogResult OK, pressing Enter or clicking it closes the
            // dialog with OK.
            AcceptButton = close;

            // Any exception from getting the instance or from the check is caught, so the dialog
            // always opens with a result text.
            try
            {
                Access.Check(conn.GetConnectionInstance());
                Result.Text = string.Format("Connected to '{0}'.", conn.DatabaseCode);
            }
            catch (Exception ex)
            {
                Result.Text = "Connection failed: " + ex.Message;
            }
        }
    }
}
