using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        private void mitReplace_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchBar_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchDown_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchModeIncremental_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchModeMigemo_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchModeNormal_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchModeRegularExpression_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchMode_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchSelectedText_Click(object sender, EventArgs e)
        {
        }

        private void mitSearchUp_Click(object sender, EventArgs e)
        {
        }

        private void mitSearch_Click(object sender, EventArgs e)
        {
        }

        private void tsbReplaceAll_Click(object sender, EventArgs e)
        {
        }

        private void tsbReplace_Click(object sender, EventArgs e)
        {
        }

        private void tsbSearchClose_Click(object sender, EventArgs e)
        {
        }

        private void tstSearch_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void tstbReplace_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tstbReplace_TextChanged(object sender, EventArgs e)
        {
        }

        private void tstbSearch_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tstbSearch_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
