/*
 * Turns a Word document into JPG images in a chosen folder, driven from a small Windows Forms
 * dialog. The Convert handler checks the inputs, looks for earlier images with the same name
 * prefix and tests that the folder is writable. It then asks Word, through COM automation, to save
 * an XPS copy in the temp folder and passes that copy to xps2img.exe beside the program, which
 * writes one image per page. If the XPS step fails, it falls back to Word's page metafile, which
 * yields only page 1. The trackBar value is the JPEG quality on both routes, and exeProcess is
 * shared with the closing handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace wordtojpg
{
    public class ConvertForm : Form
    {
        /// <summary>
        /// Start settings for xps2img; convertXPS builds a new instance on each conversion.
        /// </summary>
        ProcessStartInfo psi = null;
        /// <summary>
        /// The running xps2img process. It is non-null only while convertXPS waits on it, and that
        /// is the window in which ConvertForm_FormClosing kills it.
        /// </summary>
        Process exeProcess = null;

        // Get page count
        int pageCount = 0;

        public ConvertForm()
        {
            InitializeComponent();
            // The scroll handler ignores its arguments, so calling it with nulls puts the
            // designer's starting quality of 90 into the group box caption.
            trackBar_Scroll(null, null);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing the link text to Process.Start lets the shell open it.
            Process.Start(linkLabel.Text);
        }

        /// <summary>
        /// Proposes an output folder beside the document, named after it. For example,
        /// "D:\Docs\Report.docx" gives "D:\Docs\Report\". The Replace chain drops characters that
        /// Windows forbids in folder names.
        /// </summary>
        private void openButton_Click(object sender, EventArgs e)
        {
            openFileDialog.FileName = fileTextBox.Text;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fileTextBox.Text = openFileDialog.FileName;
            folderTextBox.Text = Path.GetDirectoryName(fileTextBox.Text) + @"\" + Path.GetFileNameWithoutExtension(fileTextBox.Text).Replace(@"\", "").Replace(@"/", "").Replace(":", "").Replace(@"?", "").Replace(@"*", "").Replace(@"<", "").Replace(@">", "").Replace(@"|", "") + @"\";
            // For a root directory such as "C:\", GetDirectoryName already ends in a backslash, so
            // the joined path would hold "\\". The first character is kept, so a network path's
            // leading "\\" stays.
            folderTextBox.Text = folderTextBox.Text.Substring(0, 1) + folderTextBox.Text.Substring(1).Replace(@"\\", @"\"); 
            // Clears any status left over from a previous conversion.
            showStatus("");
        }

        /// <summary>
        /// Update repaints the label at once, and DoEvents pumps pending messages, because the
        /// conversion runs on the UI thread. Other UI events can also run during that pump, which
        /// is why enableControls turns input off for the whole conversion.
        /// </summary>
        public void showStatus(string status)
        {
			statusLabel.Text = status;
			statusLabel.Update();
			Application.DoEvents();
        }

        /// <summary>
        /// convertButton_Click turns these controls off before converting and turns them back on in
        /// its finally block.
        /// </summary>
        public void enableControls(bool b)
        {
			fileTextBox.Enabled = b;
			openButton.Enabled = b;
            folderTextBox.Enabled = b;
            folderButton.Enabled = b;
            convertButton.Enabled = b;
			closeButton.Enabled = b;
			trackBar.Enabled = b;
        }

        /// <summary>
        /// Validates input, asks for confirmation, ensures a writable folder, then tries the XPS
        /// route and falls back to direct Word rendering.
        /// </summary>
        private void convertButton_Click(object sender, EventArgs e)
        {
            fileTextBox.Text = fileTextBox.Text.Trim();
            if (fileTextBox.Text == "")
            {
                MessageBox.Show("Please select a Word file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            folderTextBox.Text = folderTextBox.Text.Trim();
            if (folderTextBox.Text == "")
            {
                MessageBox.Show("Please input a output folder.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Later paths are built by plain concatenation (folder + file name), so the folder
            // must end in a separator.
            if (!folderTextBox.Text.EndsWith(@"\"))
            {
                folderTextBox.Text = folderTextBox.Text + @"\";
            }
            string folder = folderTextBox.Text;
            string docname = fileTextBox.Text;
            bool fileExisted = false;
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder, "*.jpg");
                foreach (string file in files)
                {
                    // Both routes name their images "<base name>-<n>.jpg", so a case-insensitive
                    // match on "Report-" counts as earlier output of "Report.docx".
                    if (Path.GetFileName(file).StartsWith(Path.GetFileNameWithoutExtension(docname) + "-", StringComparison.OrdinalIgnoreCase))
                    {
                        fileExisted = true;
                        break;
                    }
                    else if (fileExisted)
                    {
                        break;
                    }
                }
            }
            if (fileExisted)
            {
                if (MessageBox.Show("The output folder already exists same JPG files, do you sure to overwrite?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                // Only when no matching images exist is the folder created. Errors from
                // CreateDirectory are swallowed, and the existence check that follows decides
                // whether to stop.
                if (MessageBox.Show("Do you want to start conversion?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {
                }
				if (!Directory.Exists(folder))
				{
					MessageBox.Show("Could not create folder \"" + folder + "\".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// Write test: pick a random name not yet present (up to 100 tries), create it with
			// CreateNew, write one byte and delete it. A failure there reports a missing write
			// permission and stops. Any other exception falls through to the outer catch, and the
			// conversion goes on.
			try
			{
				string testpath = folder + Path.GetRandomFileName();
				for (int j = 0; j < 100; j++)
				{
					if (!File.Exists(testpath))
					{
						break;
					}
					testpath = folder + Path.GetRandomFileName();
				}
				if (!File.Exists(testpath))
				{
					try
					{
						using (FileStream fs = new FileStream(testpath, FileMode.CreateNew, FileAccess.Write))
						{
							fs.WriteByte(0xff);
						}
						if (File.Exists(testpath))
						{
							File.Delete(testpath);
						}
					}
					catch
					{
						MessageBox.Show("You do not have write permission on folder \"" + folder + "\".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			catch
			{
			}
			// The XPS goes to the temp folder. It and the empty file that GetTempFileName creates
			// are deleted in the finally block on every path, including early returns.
			string temp_file = Path.GetTempFileName();
			// For example, a temp file "C:\Temp\a.tmp" gives "C:\Temp\a.xps".
			string output_xps = Path.ChangeExtension(temp_file, "xps");
			// The document's base name, which both converters use as the image name prefix.
			string image_prefix = Path.GetFileNameWithoutExtension(docname);
			try
			{
				enableControls(false);
				showStatus("Starting...");
				// WordtoXPS returns false without a message when Word is missing, saving fails or
				// the XPS is too small. That false sends control to the fallback below.
				if (WordtoXPS(docname, output_xps))
				{
					if (!convertXPS(output_xps, folder, image_prefix))
					{
						return;
					}
					showStatus("Done");
					MessageBox.Show("Finished, successfully converted to JPG images.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{  
					if (!convertWord(docname, folder, image_prefix))
					{
						return;
					}
					showStatus("Done");
					// convertWord sets pageCount to the page count it last read. Any value other
					// than 1 means pages were left out, since only page 1 is saved.
					if (pageCount != 1)
					{
						MessageBox.Show("Finished, but only the first page successfully converted to JPG image.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Finished, successfully converted to JPG image.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				if (Directory.Exists(folder))
				{
					// The shell opens the output folder for the user.
					Process.Start(folder);
				}
			}
            finally
            {
                // Cleanup errors are ignored here so that the controls are always re-enabled.
                if (File.Exists(output_xps))
                {
                    try
                    {
                        File.Delete(output_xps);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    File.Delete(temp_file);
                }
                catch
                {
                }
                showStatus("");
				enableControls(true);
			}
        }

        // Convert Word to JPG using Microsoft.Office.Interop.Word.Page.EnhMetaFileBits
        private bool convertWord(string wordname, string folder, string image_name)
		{
			// Word's interop methods take ref object parameters. Missing.Value leaves each
			// optional argument at Word's default.
			object filename = wordname;
			object falseValue = false;
			object ReadOnly = true;
			object missingValue = Missing.Value;
			Microsoft.Office.Interop.Word.Application wordApp = null;
			Microsoft.Office.Interop.Word.Document wordDoc = null;
			try
			{
                // Reset first, so a failure before any pane is read leaves 0.
                pageCount = 0;

				try
				{
					showStatus("Opening...");
					// The instance is created by its ProgID "Word.Application" and cast to the Word
					// Application interface.
					wordApp = (Microsoft.Office.Interop.Word.Application) Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");
					// The positional arguments are FileName, then ConfirmConversions false,
					// ReadOnly true and AddToRecentFiles false.
					wordDoc = wordApp.Documents.Open(ref filename,
						ref falseValue,
						ref ReadOnly,
						ref falseValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue,
						ref missingValue
					);

					// Every pane that has pages writes page 1 to the same "<prefix>-1.jpg", so a
					// later pane overwrites an earlier one. pageCount ends with the last pane's
					// count.
					foreach (Microsoft.Office.Interop.Word.Window window in wordDoc.Windows)
					{
						foreach (Microsoft.Office.Interop.Word.Pane pane in window.Panes)
						{
							showStatus("Saving...");
							if (pane.Pages.Count > 0)
							{
								// set page number
								int pageNumber = 1;
								// EnhMetaFileBits returns the page as enhanced-metafile bytes,
								// which Bitmap can load from a stream.
								object metafileData = pane.Pages[pageNumber].EnhMetaFileBits;
								string jpg_path = System.IO.Path.Combine(folder, image_name + "-" + pageNumber.ToString() + ".jpg");
								using (MemoryStream metafileStream = new MemoryStream((byte[])metafileData))
								using (Bitmap b = new Bitmap(metafileStream))
								{
									// The page is fitted inside a 992 x 1404 box at the slider's
									// quality.
									saveBitmap(b, 992, 1404, trackBar.Value, jpg_path);
								}
							}

							pageCount = pane.Pages.Count;
						}
					}

					return true;
				}
				finally
				{
					// The document is closed without saving and Word is quit, even when an
					// exception occurred, so no hidden Word instance stays open. Any exception
					// then reaches the outer catch.
					if (wordDoc != null)
					{
						((Microsoft.Office.Interop.Word._Document)wordDoc).Close(ref falseValue, ref missingValue, ref missingValue);
					}
					if (wordApp != null)
					{
						((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref falseValue, ref missingValue, ref missingValue);
					}
					wordDoc = null;
					wordApp = null;
				}
            }
			catch
			{
				// Any failure lands here, including the case where no Word installation can be
				// created.
				showStatus("Failed");
				MessageBox.Show("Failed to convert. This program need a compatible version of Microsoft Office Word installed on your computer.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		// Save Word to XPS
		private bool WordtoXPS(string wordname, string xpsname)
		{
			// A stale file is removed first so that the existence and size check after SaveAs2
			// reflects only this save.
			if (File.Exists(xpsname))
			{
				try
				{
					File.Delete(xpsname);
				}
				catch
				{
				}
				if (File.Exists(xpsname))
				{
					showStatus("Failed");
					MessageBox.Show("Cannot overwrite temp file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			object filename = wordname;
			object newFilename = xpsname;
			object falseValue = false;
			object readOnly = true;
			object wordFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatXPS;
			object missingValue = Missing.Value;
			Microsoft.Office.Interop.Word.Application wordApp = null;
			Microsoft.Office.Interop.Word.Document wordDoc = null;
			try
			{
				try
				{
					showStatus("Opening...");
					wordApp = (Microsoft.Office.Interop.Word.Application)Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");
					wordDoc = wordApp.Documents.Open(
						ref filename, ref falseValue, ref readOnly, ref missingValue, ref missingValue, ref missingValue,
						ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
						ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue);
					showStatus("Converting...");
					((Microsoft.Office.Interop.Word._Document)wordDoc).SaveAs2(
						ref newFilename, ref wordFormat, ref missingValue, ref missingValue, ref missingValue,
						ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
						ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
						ref missingValue, ref missingValue);
					// A file of more than 100 bytes counts as success. A smaller file is deleted,
					// and false is returned.
					if (File.Exists(xpsname))
					{
						FileInfo fi = new FileInfo(xpsname);
						if (fi.Length > 100)
						{
							return true;
						}
						try
						{
							File.Delete(xpsname);
						}
						catch
						{
						}
					}
					return false;
				}
				finally
				{
					if (wordDoc != null)
					{
						((Microsoft.Office.Interop.Word._Document)wordDoc).Close(ref falseValue, ref missingValue, ref missingValue);
					}
					if (wordApp != null)
					{
						((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref falseValue, ref missingValue, ref missingValue);
					}
					wordDoc = null;
					wordApp = null;
				}
            }
			catch
			{
				// Exceptions give false without a message, so the caller falls back silently to
				// convertWord.
				return false;
			}
		}

		/// <summary>
		/// Scales by the smaller of the two ratios, so the image fits the box while keeping its
		/// aspect ratio. Smaller images are enlarged because the ratio can exceed 1. For a 1224 x
		/// 1584 page, 992/1224 ≈ 0.810 and 1404/1584 ≈ 0.886, so the ratio is 0.810 and the result
		/// is about 992 x 1283, with the (int) casts truncating.
		/// </summary>
		public void saveBitmap(Bitmap image, int maxWidth, int maxHeight, int quality, string filePath)
		{
			int originalWidth = image.Width;
			int originalHeight = image.Height;
			float widthRatio = (float)maxWidth / (float)originalWidth;
			float heightRatio = (float)maxHeight / (float)originalHeight;
			float ratio = Math.Min(widthRatio, heightRatio);
			int newWidth = (int)(originalWidth * ratio);
			int newHeight = (int)(originalHeight * ratio);
			// JPEG has no alpha, so the canvas is 24-bit and cleared to white before drawing.
			// Areas the page leaves transparent therefore come out white.
			var newImage = new Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(newImage))
			{
				g.Clear(Color.White);
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.DrawImage(image, 0, 0, newWidth, newHeight);
			}
			System.Drawing.Imaging.ImageCodecInfo jpgEncoder = GetEncoderInfo(System.Drawing.Imaging.ImageFormat.Jpeg);
			System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
			System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
			// quality is the slider value, which ranges from 30 to 100.
			System.Drawing.Imaging.EncoderParameter jpgParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, (long)quality);
			myEncoderParameters.Param[0] = jpgParameter;
			// Saved through a FileStream, which takes the path as the program's other file calls
			// do; under Mono, MONO_IOMAP maps its backslashes there and not in the native save.
			using (newImage)
			using (FileStream stream = File.Create(filePath))
			{
				newImage.Save(stream, jpgEncoder, myEncoderParameters);
			}
			return;
		}

		/// <summary>
		/// Returns the codec whose FormatID matches the format's Guid. SingleOrDefault gives null
		/// when none match and throws if several match.
		/// </summary>
		private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(System.Drawing.Imaging.ImageFormat format)
		{
			return System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders().SingleOrDefault(c => c.FormatID == format.Guid);
		}

		// Use xps2img to convert XPS file to JPG
		private bool convertXPS(string xps, string folder, string image_name)
		{
			// Success needs both flags. exitCodeFlag records exit code 0, and disposeFlag records
			// that the process was closed. The early returns below leave both flags false, so the
			// finally block still shows the failure message.
			bool exitCodeFlag = false;
			bool disposeFlag = false;
			try
			{
                showStatus("Saving...");
				psi = new ProcessStartInfo();
				psi.CreateNoWindow = true;
				psi.ErrorDialog = false;
				psi.UseShellExecute = false;
				psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardInput = false;
                psi.RedirectStandardError = false;
				// xps2img.exe is expected in the program's own folder, and a file of 4000 bytes or
				// less is rejected.
				psi.FileName = Path.GetDirectoryName(Application.ExecutablePath) + @"\xps2img.exe";
				if (!File.Exists(psi.FileName))
				{
					return false;
				}
				FileInfo fi = new FileInfo(psi.FileName);
				if (fi.Length <= 4000)
				{
					return false;
				}

                Application.DoEvents();
                // The folder is passed with forward slashes. With prefix "Report" and quality 90,
                // the arguments include --image-name="Report-" and --jpeg-quality=90.
                psi.Arguments = "\"" + xps + "\" \"" + folder.Replace(@"\", "/") + "\"  --image-name=\"" + image_name + "-\" --jpeg-quality=" + trackBar.Value.ToString() + " --file-type=jpeg --shorten-extension --ignore-errors";
                exeProcess = Process.Start(psi);
                exeProcess.PriorityClass = ProcessPriorityClass.High;

                string line;
                StreamReader OutputReader = exeProcess.StandardOutput;
                this.Update();
                Application.DoEvents();
                // Standard output is read until the process closes it. For a line starting "[ 45",
                // Substring(1, 3) gives " 45", which trims to 45 and appears as "Saving (45%)
                // ...". Lines that do not parse are skipped.
                while ((line = OutputReader.ReadLine()) != null)
                {
                    if (line != "")
                    {
                        if (line.StartsWith("[ "))
                        {
                            line = line.Substring(1, 3).Trim();
                            if (line != "")
                            {
                                try
                                {
                                    int num = int.Parse(line);
                                    showStatus("Saving (" + num.ToString() + "%) ...");
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

                // WaitForExit runs after the output stream has ended, so ExitCode is available.
                exeProcess.WaitForExit();
                if (exeProcess.ExitCode == 0)
                {
                    exitCodeFlag = true;
                }
                if (exeProcess != null)
                {
                    // Clearing exeProcess stops the closing handler from trying to kill a process
                    // that has finished.
                    exeProcess.Close();
                    exeProcess = null;
                    disposeFlag = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
			{
				if (!exitCodeFlag || !disposeFlag)
				{
					showStatus("Failed");
					MessageBox.Show("Failed to convert to image.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
            // Returns true only when both flags are set.
            if (exitCodeFlag)
            {
                return disposeFlag;
            }
            return false;
        }

        private void folderButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = folderTextBox.Text;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
			// The trailing separator matches what convertButton_Click expects when it concatenates
			// paths.
			folderTextBox.Text = folderBrowserDialog.SelectedPath;
			if (!folderTextBox.Text.EndsWith(@"\"))
			{
				folderTextBox.Text = folderTextBox.Text + @"\";
			}
        }

        private void ConvertForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window's close box is not among the controls disabled during conversion, so
            // closing can happen while xps2img runs. Here the process is killed, and errors such
            // as an already-exited process are ignored.
            if (exeProcess != null)
            {
                try
                {
                    exeProcess.Kill();
                    exeProcess = null;
                }
                catch
                {
                }
            }
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            // Shows the current quality in the group box caption, for example "JPEG Quality
            // (90%)".
            jpegGroupBox.Text = "JPEG Quality (" + trackBar.Value.ToString() + "%)";
        }

		#region "System Generated"

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container when called from Dispose() rather than
			// from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
			this.fileGroupBox = new System.Windows.Forms.GroupBox();
			this.openButton = new System.Windows.Forms.Button();
			this.fileTextBox = new System.Windows.Forms.TextBox();
			this.convertButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.statusGroupBox = new System.Windows.Forms.GroupBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.jpegGroupBox = new System.Windows.Forms.GroupBox();
			this.trackBar = new System.Windows.Forms.TrackBar();
			this.folderGroupBox = new System.Windows.Forms.GroupBox();
			this.folderButton = new System.Windows.Forms.Button();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.fileGroupBox.SuspendLayout();
			this.statusGroupBox.SuspendLayout();
			this.jpegGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.folderGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileGroupBox
			// 
			this.fileGroupBox.Controls.Add(this.openButton);
			this.fileGroupBox.Controls.Add(this.fileTextBox);
			this.fileGroupBox.Location = new System.Drawing.Point(12, 8);
			this.fileGroupBox.Name = "fileGroupBox";
			this.fileGroupBox.Size = new System.Drawing.Size(359, 56);
			this.fileGroupBox.TabIndex = 0;
			this.fileGroupBox.TabStop = false;
			this.fileGroupBox.Text = "Word File";
			// 
			// openButton
			// 
			this.openButton.Location = new System.Drawing.Point(272, 20);
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(75, 23);
			this.openButton.TabIndex = 2;
			this.openButton.Text = "Open";
			this.openButton.UseVisualStyleBackColor = true;
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			// 
			// fileTextBox
			// 
			this.fileTextBox.Location = new System.Drawing.Point(10, 21);
			this.fileTextBox.Name = "fileTextBox";
			this.fileTextBox.Size = new System.Drawing.Size(256, 21);
			this.fileTextBox.TabIndex = 0;
			// 
			// convertButton
			// 
			this.convertButton.Location = new System.Drawing.Point(215, 278);
			this.convertButton.Name = "convertButton";
			this.convertButton.Size = new System.Drawing.Size(75, 23);
			this.convertButton.TabIndex = 4;
			this.convertButton.Text = "Convert";
			this.convertButton.UseVisualStyleBackColor = true;
			this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(296, 278);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 5;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// linkLabel
			// 
			this.linkLabel.AutoSize = true;
			this.linkLabel.Location = new System.Drawing.Point(9, 283);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(107, 12);
			this.linkLabel.TabIndex = 5;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "www.converter.example";
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// statusGroupBox
			// 
			this.statusGroupBox.Controls.Add(this.statusLabel);
			this.statusGroupBox.Location = new System.Drawing.Point(10, 208);
			this.statusGroupBox.Name = "statusGroupBox";
			this.statusGroupBox.Size = new System.Drawing.Size(360, 56);
			this.statusGroupBox.TabIndex = 3;
			this.statusGroupBox.TabStop = false;
			this.statusGroupBox.Text = "Status";
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(10, 21);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(339, 21);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// jpegGroupBox
			// 
			this.jpegGroupBox.Controls.Add(this.trackBar);
			this.jpegGroupBox.Location = new System.Drawing.Point(11, 132);
			this.jpegGroupBox.Name = "jpegGroupBox";
			this.jpegGroupBox.Size = new System.Drawing.Size(360, 70);
			this.jpegGroupBox.TabIndex = 2;
			this.jpegGroupBox.TabStop = false;
			this.jpegGroupBox.Text = "JPEG Quality";
			// 
			// trackBar
			// 
			this.trackBar.Location = new System.Drawing.Point(10, 18);
			this.trackBar.Maximum = 100;
			this.trackBar.Minimum = 30;
			this.trackBar.Name = "trackBar";
			this.trackBar.Size = new System.Drawing.Size(337, 45);
			this.trackBar.TabIndex = 1;
			this.trackBar.Value = 90;
			this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
			// 
			// folderGroupBox
			// 
			this.folderGroupBox.Controls.Add(this.folderButton);
			this.folderGroupBox.Controls.Add(this.folderTextBox);
			this.folderGroupBox.Location = new System.Drawing.Point(11, 70);
			this.folderGroupBox.Name = "folderGroupBox";
			this.folderGroupBox.Size = new System.Drawing.Size(360, 56);
			this.folderGroupBox.TabIndex = 1;
			this.folderGroupBox.TabStop = false;
			this.folderGroupBox.Text = "Output Folder (Each Page to one JPG Image)";
			// 
			// folderButton
			// 
			this.folderButton.Location = new System.Drawing.Point(272, 21);
			this.folderButton.Name = "folderButton";
			this.folderButton.Size = new System.Drawing.Size(75, 23);
			this.folderButton.TabIndex = 3;
			this.folderButton.Text = "Browse";
			this.folderButton.UseVisualStyleBackColor = true;
			this.folderButton.Click += new System.EventHandler(this.folderButton_Click);
			// 
			// folderTextBox
			// 
			this.folderTextBox.Location = new System.Drawing.Point(10, 22);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(256, 21);
			this.folderTextBox.TabIndex = 1;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "docx";
			this.openFileDialog.Filter = "Word Files|*.docx;*.doc";
			// 
			// ConvertForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 311);
			this.Controls.Add(this.statusGroupBox);
			this.Controls.Add(this.jpegGroupBox);
			this.Controls.Add(this.folderGroupBox);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.convertButton);
			this.Controls.Add(this.fileGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConvertForm";
			this.Text = "Word to JPG";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvertForm_FormClosing);
			this.fileGroupBox.ResumeLayout(false);
			this.fileGroupBox.PerformLayout();
			this.statusGroupBox.ResumeLayout(false);
			this.jpegGroupBox.ResumeLayout(false);
			this.jpegGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.folderGroupBox.ResumeLayout(false);
			this.folderGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Controls created in InitializeComponent. trackBar runs from 30 to 100, starting at 90,
		/// and openFileDialog filters for .docx and .doc files.
		/// </summary>
		private GroupBox fileGroupBox;
		private Button openButton;
		private TextBox fileTextBox;
		private Button convertButton;
		private Button closeButton;
		private LinkLabel linkLabel;
		private GroupBox statusGroupBox;
		private GroupBox jpegGroupBox;
		private TrackBar trackBar;
		private GroupBox folderGroupBox;
		private Button folderButton;
		private TextBox folderTextBox;
		private OpenFileDialog openFileDialog;
		private FolderBrowserDialog folderBrowserDialog;
		private Label statusLabel;

		#endregion
    }
}
