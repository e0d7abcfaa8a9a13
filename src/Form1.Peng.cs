using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        private void mitAllText_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void mitChangeTextBtoS_Click(object sender, EventArgs e)
        {
        }

        private void mitChangeTextFtoH_Click(object sender, EventArgs e)
        {
        }

        private void mitChangeTextHtoF_Click(object sender, EventArgs e)
        {
        }

        private void mitChangeTextHtoK_Click(object sender, EventArgs e)
        {
        }

        private void mitChangeTextKtoH_Click(object sender, EventArgs e)
        {
        }

        private void mitChangeTextStoB_Click(object sender, EventArgs e)
        {
        }

        private void mitInsertDate_Click(object sender, EventArgs e)
        {
        }

        private void mitInsertFile_Click(object sender, EventArgs e)
        {
        }

        private void mitInsertSigunature_Click(object sender, EventArgs e)
        {
        }

        private void mitInsertTemplate_Click(object sender, EventArgs e)
        {
        }

        private void mitSelectedText_DropDownOpening(object sender, EventArgs e)
        {
        }
    }
}
