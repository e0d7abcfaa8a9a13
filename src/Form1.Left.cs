using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        private void btnBackFolder_Click(object sender, EventArgs e)
        {
        }

        private void btnLeftClose_Click(object sender, EventArgs e)
        {
        }

        private void btnPreviousFolder_Click(object sender, EventArgs e)
        {
        }

        private void btnUpperFolder_Click(object sender, EventArgs e)
        {
        }

        private void cbxOpenFileFilter_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbxOpenFileStarAdd_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbxOpenFileStar_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lvwOpenFile_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lvwOpenFile_SizeChanged(object sender, EventArgs e)
        {
        }

        private void mitLeft_Click(object sender, EventArgs e)
        {
        }

        private void tbxOpenFileFilter_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
