/*
 * Builds the About dialog in code: the branded splash image at the top, then the product name, a
 * version line and an OK button below it, with the window sized around them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// Help, About: the product's picture, name and version, the engine's version and the build
    /// number.
    /// </summary>
    public class About : Form
    {
        PictureBox pictureBoxSplash;
        Label labelProduct;
        Label labelVersion;
        Button buttonOK;

        public About()
        {
            pictureBoxSplash = new PictureBox();
            labelProduct = new Label();
            labelVersion = new Label();
            buttonOK = new Button();
            SuspendLayout();

            pictureBoxSplash.Image = SKU.BrandedSplashScreen;
            pictureBoxSplash.Location = new Point(0, 0);
            pictureBoxSplash.Size = pictureBoxSplash.Image.Size;

            // Everything below the picture is placed from its height. For a 400x300 image, the
            // product label sits at y 310, the version label at 332 and the button at 360.
            int top = pictureBoxSplash.Height + 10;
            labelProduct.AutoSize = true;
            labelProduct.Location = new Point(12, top);
            labelProduct.Text = SKU.ProductFullName;

            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(12, top + 22);
            labelVersion.Text = String.Format("版本 {0}.{1}  (SDK {2}, Build {3})", SKU.MajorVersion, SKU.MinorVersion, Program.SDKVersionString, Build.BuildNumber);

            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Text = "确定";
            buttonOK.Size = new Size(75, 23);

            // The dialog is at least 320 wide, so a narrow image still leaves room for the labels
            // and the button.
            int width = Math.Max(pictureBoxSplash.Width, 320);
            // The button is right-aligned with a 12-pixel margin. With width 400 it starts at x
            // 313, and the client height becomes its bottom, 383, plus 12, giving 395.
            buttonOK.Location = new Point(width - buttonOK.Width - 12, top + 50);
            ClientSize = new Size(width, buttonOK.Bottom + 12);
            Controls.Add(pictureBoxSplash);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            // OK serves as both the accept and the cancel button, so Enter and Esc each close the
            // dialog with DialogResult.OK.
            CancelButton = buttonOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Icon = SKU.BrandedIcon;
            Text = "关于 " + SKU.ProductShortName;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
