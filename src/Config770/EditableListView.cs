/*
 * Provides a two-column details list whose Value cells can be edited in place through a hidden
 * TextBox child. A mouse press records the row under the pointer and the pointer position. A
 * following double-click maps that position to a column; if it is the Value column of a row with a
 * Tag, the box is placed over the cell, filled with its text and focused. Enter, Escape or loss of
 * focus then writes the box text back to the cell and hides the box. Rows are added through the
 * AddListItem overloads and AddEmptyRow, and only rows built from a Parameter carry a Tag and so
 * can be edited.
 */
namespace Config770
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Velledex.FoundationFieldbus;
    /// <summary>
    /// Class <c>EditableListView</c> subclasses listview control to provide the abilities of editing.
    /// </summary>
    public class EditableListView : ListView
    {
        /// <summary>
        /// Row found under the pointer at the last mouse press, or null when the press hit no row;
        /// the edit handlers write into this row.
        /// </summary>
        private ListViewItem listItem;
        private TextBox editBox = new TextBox();
        /// <summary>
        /// Pointer coordinates of the last mouse press, kept for the double-click handler because
        /// DoubleClick carries no position; X is used to find the clicked column.
        /// </summary>
        private int X;
        private int Y;
        /// <summary>
        /// Column index of the cell being edited, set by the double-click hit test: 0 is SubIndex
        /// and 1 is Value.
        /// </summary>
        private int subItemSelected;

        /// <summary>
        /// constructor.
        /// </summary>
        public EditableListView()
        {
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FullRowSelect = true;
            this.View = System.Windows.Forms.View.Details;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(ELVMouseDown);
            this.DoubleClick += new System.EventHandler(ELVDoubleClick);
            this.GridLines = false;
            this.HideSelection = false;
            this.Columns.Add("SubIndex", 150, HorizontalAlignment.Left);
            this.Columns.Add("Value", 200, HorizontalAlignment.Center);
            // As a child of the list, the box's Location is in the list's client coordinates, the
            // same space as the column edges computed on double-click.
            Controls.AddRange(new Control[] { editBox });
            editBox.KeyPress += new KeyPressEventHandler(EditKeyPress);
            editBox.LostFocus += new EventHandler(EditLostFocus);
            editBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            editBox.BackColor = System.Drawing.Color.LightYellow;
            editBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The box stays hidden until a double-click lands on an editable cell.
            editBox.Hide();

        }
        private void EditKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) commits the text to the selected cell; Escape (27) puts the cell's text
            // back into the box before hiding it, so the LostFocus commit writes the old value.
            if ((int)e.KeyChar == 13)
            {
                listItem.SubItems[subItemSelected].Text = editBox.Text;
                
                editBox.Hide();
            }

            if ((int)e.KeyChar == 27)
            {
                editBox.Text = listItem.SubItems[subItemSelected].Text;
                editBox.Hide();
            }
        }

        /// <summary>
        /// Leaving the box commits its text, so clicking elsewhere keeps the edit just as Enter
        /// does.
        /// </summary>
        private void EditLostFocus(Object sender, EventArgs e)
        {
            listItem.SubItems[subItemSelected].Text = editBox.Text;
            editBox.Hide();
        }

        private void ELVDoubleClick(Object sender, EventArgs e)
        {
            // Get Clicked Column and Row position
            int iColPos = X;
            // Walks the columns left to right, accumulating their right edges: with widths 150 and
            // 200 and X = 200, column 0 spans 0 to 150 and misses, the next pass tests 150 to 350
            // and selects column 1.
            int iColStart = 0, iColEnd = Columns[0].Width;

            for (int icol = 0; icol < Columns.Count; ++icol)
            {
                if (iColPos > iColStart && iColPos < iColEnd)
                {
                    subItemSelected = icol;
                    break;
                }
                else
                {
                    iColStart = iColEnd;
                    iColEnd += icol + 1 < Columns.Count ? Columns[icol + 1].Width : 0;
                }
            }

            // Only the column whose header text is Value opens the editor; a hit on SubIndex does
            // nothing.
            if (!Columns[subItemSelected].Text.Equals("Value"))
            {

                return;
            }

            // Rows without a Tag, such as those from AddEmptyRow or the two-string overload, stay
            // read-only.
            if (listItem.Tag == null)
            {
                return;
            }

            string oldValue = listItem.SubItems[subItemSelected].Text;

            // iColStart and iColEnd still hold the hit column's edges, so in the example above the
            // box is 200 wide at x = 150 and as tall as the row.
            int rowWidth = iColEnd - iColStart;
            editBox.Size = new Size(rowWidth, (listItem.Bounds.Bottom - listItem.Bounds.Top));
            editBox.Location = new Point(iColStart, listItem.Bounds.Y);
            editBox.Show();
            // The text is set after Show, and SelectAll lets the first keystroke replace the old
            // value.
            editBox.Text = oldValue;
            editBox.SelectAll();
            editBox.Focus();
        }

        private void ELVMouseDown(Object sender, MouseEventArgs e)
        {
            // Get Clicked Item and SubItem this works but the subitem remains = 0
            listItem = this.GetItemAt(e.X, e.Y);
            // Only the position is stored here; the column is worked out later on double-click.
            X = e.X;
            Y = e.Y;
        }

        /// <summary>
        /// Add a list item to the listview for the specified parameter
        /// </summary>
        public void AddListItem(Parameter param, ParameterType type, string itemName, string itemValue, int size, bool inHex)
        {
            if (param == null)
            {
                throw new ArgumentException("Parameter cannot be null.");
            }

            if ((itemName == null) || (itemValue == null))
            {
                throw new ArgumentException("Item name and value cannot be null.");
            }

            ListViewItem item = null;
            string InHex = " (in hex)";
            // Size 1 gives the singular form; 0 or anything above 1 gives bytes.
            string byteStr = (size > 1) ? " bytes)" : " byte)";

            //if item is unsigned OCTET_STRING or VISIBLE_STRING
            if ((!inHex && type == ParameterType.VISIBLE_STRING && size > 1) || type == ParameterType.OCTET_STRING)
            {
                // Label example: name Gain, size 4, OCTET_STRING gives Gain (4 bytes) (in hex). A
                // VISIBLE_STRING gets the hex suffix only when inHex is false and size is above 1.
                item = new ListViewItem(itemName + " (" + size.ToString() + byteStr + InHex);
            }
            else
            {
                item = new ListViewItem(itemName + " (" + size.ToString() + byteStr);
            }

            // Date and time types get a format hint as their tooltip; the DURATION hint is chosen
            // from param.Type rather than from type.
            switch (type)
            {
                case ParameterType.DATE:
                case ParameterType.TIME:
                case ParameterType.TIME_VALUE:
                case ParameterType.TIME_DIFFERENCE:
                    item.ToolTipText = ("MM/DD/YY HH:MM:SS.MMM");
                    break;

                default:
                    if (param.Type == ParameterType.DURATION)
                    {
                        item.ToolTipText = ("[D.]HH:MM:SS.MMM Item D=days in square brackets [] are optional.");
                    }
                    break;
            }
            item.SubItems.Add(itemValue);
            // The Tag keeps the parameter and the value as added; later edits change only the
            // subitem text, not this object.
            ListItemAttr nodeAttr = new ListItemAttr(param, itemValue);
            item.Tag = nodeAttr;

            Items.Add(item);
        }

        public void AddEmptyRow()
        {
            ListViewItem item = new ListViewItem();
            Items.Add(item);
        }

        /// <summary>
        /// Add a list item to the listview for the specified item name and subitem name
        /// </summary>
        public void AddListItem(string itemName, string subItemName)
        {
            ListViewItem item = new ListViewItem(itemName);

            item.SubItems.Add(subItemName);

            Items.Add(item);
        }

    }
}
