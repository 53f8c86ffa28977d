using System.Windows.Forms;

namespace RandomRat
{
	/// <summary>
	/// A text box for a whole number: typing takes digits only.
	/// </summary>
	public class NumberBox : System.Windows.Forms.TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Control keys such as Backspace still work.
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Leaves the text empty or as the number int.Parse reads; "007" becomes "7", and text
		/// that is no int (pasted letters, too many digits) becomes empty.
		/// </summary>
		public void ValidateAsInt()
		{
			int number;
			if (int.TryParse(this.Text, out number))
			{
				this.Text = number.ToString();
			}
			else
			{
				this.Text = "";
			}
		}
	}
}
