using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// Same as NumericUpDown except exceptions don't occur when the range is exceeded.
    /// Instead, the value will peg itself at the endpoints of its range.
    /// </summary>
    class SaturatingNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// The Value property may be set to out-of-range values with no exceptions.
        /// </summary>
        public new decimal Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // For example, with Maximum 100, setting 150 stores 100.
                if (value > this.Maximum)
                    base.Value = this.Maximum;
                else if (value < this.Minimum)
                    base.Value = this.Minimum;
                else
                    base.Value = value;
            }
        }
    }
}
