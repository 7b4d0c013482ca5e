/*
 * These tests check ConvertForm's own controls, each on an STA thread through Ui. One test runs
 * the program's entry point and lets a timer read the window's title and quality caption, then
 * close it. The others press Open and Browse with their dialogs answered, check that the quality
 * caption follows the track bar, and check that Close kills a running conversion process held in
 * exeProcess.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wordtojpg;
using Xunit;

/// <summary>
/// The window and its own controls.
/// </summary>
public class WindowTests
{
	[Fact]
	public void StartOpensTheWindow()
	{
		Ui.OnUiThread(() =>
		{
			string title = null, caption = null;
			// The timer ticks inside the message loop that Main runs. It must be started before
			// Invoke, which blocks until the form is closed.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				ConvertForm form = Application.OpenForms.OfType<ConvertForm>().FirstOrDefault();
				if (form != null)
				{
					timer.Stop();
					title = form.Text;
					caption = form.Get<GroupBox>("jpegGroupBox").Text;
					form.Close();
				}
			};
			timer.Start();
			typeof(ConvertForm).Assembly.EntryPoint.Invoke(null, null);
			Assert.Equal("Word to JPG", title);
			Assert.Equal("JPEG Quality (90%)", caption);
		});
	}

	[Fact]
	public void OpenPutsTheFileAndItsFolder()
	{
		string dir = Ui.NewFolder();
		// The expected folder drops the colon and the extension: dir plus \myreport\.
		string doc = Path.Combine(dir, "my:report.docx");
		File.WriteAllText(doc, "");
		Ui.WithWindow(form =>
		{
			form.Get<TextBox>("fileTextBox").Text = doc;
			form.Get<Label>("statusLabel").Text = "Done";
			Assert.Equal(new[] { "Open" }, Ui.Answering(() => form.Press("openButton"), DialogResult.OK));
			Assert.Equal(doc, form.Get<TextBox>("fileTextBox").Text);
			Assert.Equal(dir + @"\myreport\", form.Get<TextBox>("folderTextBox").Text);
			// A successful Open clears the status text.
			Assert.Equal("", form.Get<Label>("statusLabel").Text);

			form.Get<TextBox>("folderTextBox").Text = "kept";
			// Cancelling the dialog leaves both boxes as they were.
			Ui.Answering(() => form.Press("openButton"), DialogResult.Cancel);
			Assert.Equal(doc, form.Get<TextBox>("fileTextBox").Text);
			Assert.Equal("kept", form.Get<TextBox>("folderTextBox").Text);
		});
	}

	[Fact]
	public void BrowsePutsTheFolderWithOneTrailingBackslash()
	{
		string dir = Ui.NewFolder();
		Ui.WithWindow(form =>
		{
			form.Get<TextBox>("folderTextBox").Text = dir;
			Assert.Equal(new[] { "Browse For Folder" }, Ui.Answering(() => form.Press("folderButton"), DialogResult.OK));
			Assert.Equal(dir + @"\", form.Get<TextBox>("folderTextBox").Text);
		});
	}

	[Fact]
	public void QualityCaptionFollowsTheTrackBar()
	{
		Ui.WithWindow(form =>
		{
			TrackBar trackBar = form.Get<TrackBar>("trackBar");
			trackBar.Value = 55;
			// Setting Value raises no Scroll event, so OnScroll is invoked by reflection to run
			// the caption handler.
			typeof(TrackBar).GetMethod("OnScroll", Ui.Hidden)
				.Invoke(trackBar, new object[] { System.EventArgs.Empty });
			Assert.Equal("JPEG Quality (55%)", form.Get<GroupBox>("jpegGroupBox").Text);
		});
	}

	[Fact]
	public void CloseKillsARunningConversion()
	{
		// A sleep of 60 seconds stands in for xps2img. Its exit within 5 seconds shows that Close
		// killed it rather than waiting.
		Process xps2img = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
		Ui.WithWindow(form =>
		{
			form.Set("exeProcess", xps2img);
			form.Press("closeButton");
			Assert.True(form.IsDisposed);
		});
		Assert.True(xps2img.WaitForExit(5000));
	}
}
