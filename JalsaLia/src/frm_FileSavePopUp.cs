/*
 * Shows a small dialog confirming a save, with an icon and message chosen by a flag and two links:
 * one to the saved file and one to its directory. Each link stores its target path as link data. A
 * click passes that path to Process.Start, which opens it with the shell, and any error is
 * swallowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace JalsaLia
{
    public partial class frm_FileSavePopUp : Form
    {
        public frm_FileSavePopUp(bool _PDFSave, string _fileName, string _path)
        {
            InitializeComponent();

            // Both branches replace the PDF icon and message that the designer sets by default.
            if (_PDFSave)
            {
                pict_FileIcon.Image = Properties.Resources.PDF;
                lbl_Msg.Text = "Your have sucessfully saved your PDF Report";
            }
            else
            {
                pict_FileIcon.Image = Properties.Resources.XML;
                lbl_Msg.Text = "Your have sucessfully saved your Tuning Report";
            }

            link_FileName.Text = _fileName;
            // The link data is the full path from Path.Combine, and the link spans the whole file
            // name.
            link_FileName.Links.Add(0, _fileName.Length, Path.Combine(_path, _fileName));


            link_Directory.Text = _path;
            link_Directory.Links.Add(0, _path.Length, _path);
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void link_FileName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            link_FileName.LinkVisited = true;
            // Any exception from Process.Start is swallowed, so the popup stays open without
            // showing an error.
            try { System.Diagnostics.Process.Start(link_FileName.Links[0].LinkData.ToString()); }
            catch { }
        }

        private void link_Directory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            link_Directory.LinkVisited = true;
            // Works like the file link, but opens the directory itself.
            try { System.Diagnostics.Process.Start(link_Directory.Links[0].LinkData.ToString()); }

            catch { }
        }

    }
}
