namespace SelvaVex.Director.Client
{
    /// <summary>
    /// Shared grid cell styles. Each is a copy of the base style passed in, with only colours,
    /// format or alignment changed.
    /// </summary>
    class CellStyles
    {
        internal CellStyles(System.Windows.Forms.DataGridViewCellStyle deriveFrom)
        {
            Red = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            Red.BackColor = System.Drawing.Color.Red;
            // The selection back colour matches the state colour, so a selected row still shows
            // its state instead of the selection highlight.
            Red.SelectionBackColor = Red.BackColor;

            OrangeRed = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            // White text for contrast on the darker background. The selection colours repeat both
            // values so selecting a row does not change the look.
            OrangeRed.ForeColor = System.Drawing.Color.White;
            OrangeRed.BackColor = System.Drawing.Color.OrangeRed;
            OrangeRed.SelectionForeColor = OrangeRed.ForeColor;
            OrangeRed.SelectionBackColor = OrangeRed.BackColor;

            Orange = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            Orange.BackColor = System.Drawing.Color.Orange;
            Orange.SelectionBackColor = Orange.BackColor;

            Green = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            Green.BackColor = System.Drawing.Color.LawnGreen;
            Green.SelectionBackColor = Green.BackColor;

            Numeric = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            // "N0" adds group separators and no decimals. In an en-US culture, 1234567.8 displays
            // as 1,234,568.
            Numeric.Format = "N0";
            Numeric.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Built fresh on each call from whatever style is passed in, so the red text can be laid
        /// over any base style. The text stays red when selected.
        /// </summary>
        internal System.Windows.Forms.DataGridViewCellStyle GetCancelled(System.Windows.Forms.DataGridViewCellStyle deriveFrom)
        {
            var result = new System.Windows.Forms.DataGridViewCellStyle(deriveFrom);
            result.ForeColor = System.Drawing.Color.Red;
            result.SelectionForeColor = result.ForeColor;
            return result;
        }

        /// <summary>
        /// Background cell color when it indicates non-good state, e.g. Red when bad, Green when good
        /// </summary>
        internal System.Windows.Forms.DataGridViewCellStyle Red { get; private set; }

        internal System.Windows.Forms.DataGridViewCellStyle OrangeRed { get; private set; }
        /// <summary>
        /// Background cell color when it indicates non-good state, e.g. Orange when almost bad, Green when good
        /// </summary>
        internal System.Windows.Forms.DataGridViewCellStyle Orange { get; private set; }
        /// <summary>
        /// Background cell color when it indicates  good state, e.g. Red when bad, Green when good
        /// </summary>
        internal System.Windows.Forms.DataGridViewCellStyle Green { get; private set; }
        internal System.Windows.Forms.DataGridViewCellStyle Numeric { get; private set; }
    }
}
