/*
 * Draws a combo box with a flat 1-pixel black border and a flat drop-down button, and shows each
 * bound item as side-by-side columns with the ValueMember column in bold. When the data source
 * changes, the bound item's property names are collected. As items are measured, each column's
 * width grows to its widest text, and those widths then set the item width, the drop-down width
 * and the column layout used when items are drawn. Pressing Enter moves focus as Tab does, a
 * non-empty text that matches no item blocks leaving the control, and enabling switches between an
 * editable drop-down and a fixed list. The z-prefixed properties carry the column mapping that
 * ELVAROWindowsDAL reads to build SQL and to fill the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

[ToolboxBitmap(typeof(ComboBox))]
public class ELVAROComboBox : ComboBox
{
    public const int WM_ERASEBKGND = 0x14;
    public const int WM_PAINT = 0xF;
    public const int WM_NC_PAINT = 0x85;
    public const int WM_PRINTCLIENT = 0x318;
    /// <summary>
    /// Extra pixels added to every column, both in each column's draw rectangle and in the totals
    /// that size items and the drop-down.
    /// </summary>
    private const int columnPadding = 5;
    /// <summary>
    /// Native width of the drop-down button plus two border pixels, measured once by the static
    /// constructor and shared by all instances.
    /// </summary>
    private static int DropDownButtonWidth;
    private string sDataValueMember;
    private string sDataValueMemberType;
    private string sParentControlName;
    private string sDisplayMember;
    private string sValueMember;

    private string sDataSource;

    [DllImport("user32.dll", EntryPoint = "SendMessageA")]
    public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, object lParam);

    [DllImport("user32")]
    public static extern IntPtr GetWindowDC(IntPtr hWnd);

    [DllImport("user32")]
    public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    /// <summary>
    /// Name of the table column this control is read from and written to; GetSQLQuery uses it as
    /// the column name and DisplayData uses it as the DataRow key.
    /// </summary>
    public string zDataValueMember
    {
        get { return sDataValueMember; }
        set { sDataValueMember = value; }
    }

    /// <summary>
    /// Type code for that column: GetSQLQuery quotes the value for N and C, quotes it for D only
    /// when it is non-empty, and writes NULL for any other code.
    /// </summary>
    public string zDataValueMemberType
    {
        get { return sDataValueMemberType; }
        set { sDataValueMemberType = value; }
    }

    public string zParentControlName
    {
        get { return sParentControlName; }
        set { sParentControlName = value; }
    }

    public string zDisplayMember
    {
        get { return sDisplayMember; }
        set { sDisplayMember = value; }
    }

    /// <summary>
    /// When this is empty and there is no SelectedValue, GetSQLQuery saves the typed Text instead
    /// of SelectedValue.
    /// </summary>
    public string zValueMember
    {
        get { return sValueMember; }
        set { sValueMember = value; }
    }

    public string zDataSource
    {
        get { return sDataSource; }
        set { sDataSource = value; }
    }

    static ELVAROComboBox()
    {
        // Creates a temporary native combo box to read the system's button width; for example, a
        // measured width of 17 gives 19.
        DropDownButtonWidth = ComboInfoHelper.GetComboDropDownWidth() + 2;   // 2 for border
    }

    /// <summary>
    /// Parallel to columnNames, this holds the widest measured text per column in pixels; it is
    /// recreated as zeros whenever the data source changes and then only grown by OnMeasureItem.
    /// </summary>
    float[] columnWidths = new float[0];
    string[] columnNames = new string[0];
    /// <summary>
    /// Index into columnNames of the column drawn in bold; it stays 0, or keeps its last match,
    /// when ValueMember matches no column.
    /// </summary>
    int valueMemberColumnIndex = 0;

    public ELVAROComboBox()
    {
        // Double buffering reduces flicker when Invalidate forces repaints on resize and on
        // selection changes.
        SetStyle(ControlStyles.DoubleBuffer, true);
        // Both this handler and the OnEnabledChanged override set BackColor; the override assigns
        // after base raises the event, so its values are the ones that remain.
        this.EnabledChanged += new EventHandler(OnEnabledChanged);
        this.Validating += new CancelEventHandler(ELVAROComboBox_Validating);
        this.Enter += new EventHandler(ELVAROComboBox_Enter);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Enter is turned into a Tab keystroke so the form moves focus to the next control.
        if (e.KeyChar == '\r')
            SendKeys.Send("{TAB}");            
    }

    protected override void OnSelectedValueChanged(EventArgs e)
    {
        base.OnSelectedValueChanged(e);
        Invalidate();   // Prevent leaving bg color vestige on old selected item.
    }

    
    protected override void WndProc(ref Message m)
    {           
        if (DropDownStyle == ComboBoxStyle.Simple)
        {
            base.WndProc(ref m);    // No need to fix simple style.
        }
        else
        {
            
            IntPtr hDC = IntPtr.Zero;
            Graphics g = null;

            // NOTE: normal default processing didn't paint the control, so we
            //	 had to include WM_PAINT in the list of messages to paint our control.
            //	 Control is only painted properly by dropping into WM_PAINT like this.

            switch (m.Msg)
            {
                // Draws the border through the window DC, which covers the non-client area, and
                // returns 1 without calling base, so the default non-client frame is not painted.
                case WM_NC_PAINT:

                    hDC = ELVAROComboBox.GetWindowDC(this.Handle);
                    g = Graphics.FromHdc(hDC);

                    SendPrintClientMsg();                        
                    PaintFlatControlBorder(this, g);

                    m.Result = (IntPtr)1;
                    ReleaseDC(m.HWnd, hDC);
                    g.Dispose();
                    break;

                // Base paints first so that the overlay drawn next is not painted over.
                case WM_PAINT:
                    base.WndProc(ref m);

                    hDC = GetWindowDC(this.Handle);
                    g = Graphics.FromHdc(hDC);

                    // A 2-pixel rectangle in the background colour, inset by 2 pixels, covers the
                    // native 3-D edge; SystemColors.Control is used while disabled.
                    Pen p = new Pen(this.Enabled ? this.BackColor : SystemColors.Control, 2.0f);
                    g.DrawRectangle(p, new Rectangle(2, 2, this.Width - 3, Height - 3));
                    p.Dispose();

                    PaintFlatDropDown(this, g);
                    PaintFlatControlBorder(this, g);  // Control appears as a flat control with a 1-pixel black border.

                    ReleaseDC(m.HWnd, hDC);
                    g.Dispose();
                    break;


                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }        
    private void SendPrintClientMsg()
    {
        using (Graphics g = CreateGraphics())
        {
            IntPtr hDC = g.GetHdc();
            g.ReleaseHdc(hDC);
        }
    }

    /// <summary>
    /// Draws the black border on the full control bounds, whether or not the control is focused or
    /// enabled; because g comes from GetWindowDC, this includes the non-client edge.
    /// </summary>
    private void PaintFlatControlBorder(Control ctrl, Graphics g)
    {
        Rectangle rBorder = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
        if (!ctrl.Focused || !ctrl.Enabled)
            ControlPaint.DrawBorder(g, rBorder, Color.Black, ButtonBorderStyle.Solid);
        else
            ControlPaint.DrawBorder(g, rBorder, Color.Black, ButtonBorderStyle.Solid);
    }

    public static void PaintFlatDropDown(Control ctrl, Graphics g)
    {
        // The button is DropDownButtonWidth wide, right-aligned and full height; for example, a
        // width of 19 on a 120-pixel control spans x 101 to 119.
        Rectangle rButton = new Rectangle(ctrl.Width - DropDownButtonWidth, 0, DropDownButtonWidth, ctrl.Height);
        ControlPaint.DrawComboButton(g, rButton, ButtonState.Flat);
    }

    /// <summary>
    /// Overrides without calling base.OnLostFocus, so the LostFocus event is not raised from here.
    /// </summary>
    protected override void OnLostFocus(EventArgs e)
    {
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        Invalidate();       // Control needs to repaint itself when resized.
    }



    void OnEnabledChanged(object sender, EventArgs e)
    {
        if(Enabled)
            BackColor = Color.White;
        else
            BackColor = Color.WhiteSmoke;
    }

    #region "Properties"
    /// <summary>
    /// Hides ComboBox.DrawMode so that only OwnerDrawVariable can be assigned through this type;
    /// that is the mode in which WinForms calls OnMeasureItem for each item.
    /// </summary>
    new public DrawMode DrawMode
    {
        get
        {
            return base.DrawMode;
        }
        set
        {
            if (value != DrawMode.OwnerDrawVariable)
            {
                throw new NotSupportedException("Needs to be DrawMode.OwnerDrawVariable");
            }
            base.DrawMode = value;
        }
    }

    /// <summary>
    /// Hides DropDownStyle to reject Simple; OnEnabledChanged sets the style through this property.
    /// </summary>
    new public ComboBoxStyle DropDownStyle
    {
        get
        {
            return base.DropDownStyle;
        }
        set
        {
            if (value == ComboBoxStyle.Simple)
            {
                throw new NotSupportedException("ComboBoxStyle.Simple not supported");
            }
            base.DropDownStyle = value;
        }
    }
    #endregion

    protected override void OnDataSourceChanged(EventArgs e)
    {
        base.OnDataSourceChanged(e);

        // Rebuilds the column list for the new source, which also resets every accumulated width
        // to zero.
        InitializeColumns();
    }

    protected override void OnValueMemberChanged(EventArgs e)
    {
        base.OnValueMemberChanged(e);

        // Looks up ValueMember among whatever columnNames holds at this moment, so the result
        // depends on InitializeColumns having run for the current source.
        InitializeValueMemberColumn();
    }

    protected override void OnDropDown(EventArgs e)
    {
        base.OnDropDown(e);

        // Sizes the list from the column widths accumulated so far by OnMeasureItem; with no
        // columns, the width is only the scrollbar width.
        DropDownWidth = (int)CalculateTotalWidth();
    }

    /// <summary>
    /// Get columns from the current data source
    /// </summary>
    void InitializeColumns()
    {
        try
        {
            // DataManager is null when no DataSource is set; that exception, or any other, leaves
            // both arrays empty, and OnDrawItem then falls back to drawing a single text.
            PropertyDescriptorCollection pdc = DataManager.GetItemProperties();
            // Widths start at zero for each column and are filled in by OnMeasureItem.
            columnWidths = new float[pdc.Count];
            columnNames = new string[pdc.Count];
            for (int i = 0; i < pdc.Count; i++)
            {
                String displayName = pdc[i].Name;
                columnNames[i] = displayName;
            }
        }
        catch { columnWidths = new float[0]; columnNames = new string[0]; } // NullReferenceException
    }

    /// <summary>
    /// Get bold column from ValueMember using the current data source
    /// </summary>
    void InitializeValueMemberColumn()
    {
        int index = 0;
        foreach (string column in columnNames)
        {
            // Case-insensitive match in the current UI culture; for example, ValueMember "id"
            // matches column "ID".
            if (string.Compare(column, ValueMember, true, System.Globalization.CultureInfo.CurrentUICulture) == 0)
            {
                valueMemberColumnIndex = index;
                break;
            }
            index++;
        }
    }

    float CalculateTotalWidth()
    {
        float dropDownWidth = 0;
        // Each float width is converted to int by the foreach, which truncates it; widths 40.7 and
        // 30.2 give 40+5 + 30+5 = 80, plus the vertical scrollbar width.
        foreach (int columnWidth in columnWidths)
        {
            dropDownWidth += columnWidth + columnPadding;
        }
        return dropDownWidth + SystemInformation.VerticalScrollBarWidth;
    }

    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
        base.OnMeasureItem(e);

        if (DesignMode) return;

        // Evaluate the string to be displayed with the font currently
        // selected by the user, then take the size of the largest
        // string in each column and find the total width necessary.

        // Compare most recent row to see if it is wider than others
        // THIS IS A WORKAROUND for the inaccurate results of calling MeasureString against
        // all items together in a collection. More calls to Graphics.MeasureString are performed but the
        // accuracy is better.
        for (int index = 0; index < columnNames.Length; index++)
        {
            // FilterItemOnProperty reads the named property from the item, and Convert.ToString
            // turns a null result into an empty string.
            string concatenatedDisplayText = Convert.ToString(FilterItemOnProperty(Items[e.Index], columnNames[index]));
            SizeF stringSize = e.Graphics.MeasureString(concatenatedDisplayText, Font);
            // Widths only grow, so the widest text seen so far in each column sets that column's
            // width.
            columnWidths[index] = Math.Max(columnWidths[index], stringSize.Width);
        }
        float dropDownWidth = CalculateTotalWidth();
        // The item width is the full multi-column width, truncated to int.
        e.ItemWidth = (int)dropDownWidth;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        base.OnDrawItem(e);

        if (DesignMode) return;

        // A copy of the item bounds whose X and Width are reset for each column, while Y and
        // Height stay those of the item.
        Rectangle rectangle = e.Bounds;

        // The background is painted before the index check, so an item with index -1 still gets
        // its background cleared.
        e.DrawBackground();
        if (e.Index < 0) return;

        int left = 0;

        using (Pen pen = new Pen(SystemColors.GrayText))
        {
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {

                // Without columns, the item's ToString text is drawn across the whole bounds.
                if (columnNames.Length == 0)
                {
                    e.Graphics.DrawString(Convert.ToString(Items[e.Index]), Font, brush, rectangle);
                }
                else
                {
                    for (int index = 0; index < columnNames.Length; index++)
                    {
                        string concatenatedDisplayText = Convert.ToString(FilterItemOnProperty(Items[e.Index], columnNames[index]));

                        // Columns run left to right starting at x 0; widths 40.7 and 30.2 give
                        // rectangles at x 0 with width 45 and at x 45 with width 35.
                        rectangle.X = left;
                        rectangle.Width = (int)columnWidths[index] + columnPadding;
                        left = rectangle.Right;

                        if (index == valueMemberColumnIndex)
                        {
                            // A bold copy of the font is created and disposed for every bold cell
                            // drawn.
                            using (Font font = new Font(Font, FontStyle.Bold))
                            {
                                e.Graphics.DrawString(concatenatedDisplayText, font, brush, rectangle);
                            }
                        }
                        else
                        {
                            e.Graphics.DrawString(concatenatedDisplayText, Font, brush, rectangle);
                        }

                        // Separator lines go only between columns, at each column's right edge,
                        // with none after the last column.
                        if (index < columnNames.Length - 1)
                        {
                            e.Graphics.DrawLine(pen, rectangle.Right, rectangle.Top, rectangle.Right, rectangle.Bottom);
                        }
                    }
                }
            }
        }

        // Drawn last so that the focus rectangle sits over the text.
        e.DrawFocusRectangle();         
          
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // ELVAROComboBox
        // 
        this.ResumeLayout(false);

    }

    private void ELVAROComboBox_Enter(object sender, EventArgs e)
    {
        if (this.zDataValueMember == null || this.zDataSource == null)
            return;
    }

    private void ELVAROComboBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
            SendKeys.Send("{TAB}");
    }

    /// <summary>
    /// Base raises EnabledChanged first, so the handler's BackColor is set before these
    /// assignments; enabling makes the text editable with suggest-append completion, and disabling
    /// turns the control into a fixed list.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        if (Enabled)
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            BackColor = Color.White;
        }
        else
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            BackColor = Color.WhiteSmoke;
        }
    }

    private void ELVAROComboBox_Validating(object sender, CancelEventArgs e)
    {
        // Empty text is accepted; non-empty text that matches no list item shows a message and
        // cancels validation, which keeps focus on this control.
        if (Text != "" && SelectedIndex == -1)
        {
            //Provide a message box (or other indication) describing what is wrong with the data entered
            MessageBox.Show("Provide valid value");

            //Cancel the focus change so the user can see the error
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Reads the drop-down button size from a native combo box through GetComboBoxInfo.
    /// </summary>
    internal class ComboInfoHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Sequential layout makes the fields line up with the native COMBOBOXINFO structure, with
        /// RECT laid out the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ComboBoxInfo
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public IntPtr stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        }

        [DllImport("user32")]
        private static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref ComboBoxInfo info);

        public static int GetComboDropDownWidth()
        {
            // Reading Handle forces creation of the native window that GetComboBoxInfo needs; the
            // temporary combo box is disposed right after.
            ComboBox combo = new ComboBox();
            int width = GetComboDropDownWidth(combo.Handle);
            combo.Dispose();
            return width;
        }

        public static int GetComboDropDownWidth(IntPtr handle)
        {
            ComboBoxInfo info = new ComboBoxInfo();
            // The native call requires cbSize to hold the structure's size in bytes.
            info.cbSize = Marshal.SizeOf(info);
            GetComboBoxInfo(handle, ref info);

            // If the call leaves the structure zeroed, this width is 0.
            int width = info.rcButton.Right - info.rcButton.Left;
           
            return width;
        }
    }
}
