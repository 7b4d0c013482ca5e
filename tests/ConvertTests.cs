using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using wordtojpg;
using Xunit;

/// <summary>
/// Convert, and the checks and failures on its way.
/// </summary>
public class ConvertTests
{
	/// <summary>
	/// Every conversion that passes the input checks asks this first: Yes goes on, No stops before
	/// anything is written.
	/// </summary>
	const string Start = "Do you want to start conversion?";

	/// <summary>
	/// xUnit makes a new instance of the class for each test, so every test writes into a fresh
	/// folder of its own.
	/// </summary>
	readonly string dir = Ui.NewFolder();

	/// <summary>
	/// Writes a .docx into the test's folder, one page a string, each line a paragraph.
	/// </summary>
	string Docx(string name, params string[] pages)
	{
		string path = Path.Combine(dir, name);
		using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
		using (var writer = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
		{
			// The package holds word/document.xml only, and pages are joined by a paragraph
			// holding a page break. For example, ("a\nb", "c") gives paragraphs a, b, break, c.
			// Lines are inserted as they are, so they must hold no XML markup characters.
			writer.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
				+ string.Join("<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>", pages.Select(page =>
					string.Concat(page.Split('\n').Select(line => "<w:p><w:r><w:t>" + line + "</w:t></w:r></w:p>"))))
				+ "</w:body></w:document>");
		}
		return path;
	}

	/// <summary>
	/// Presses Convert on the file and folder given, answering its dialogs. The shell's opening
	/// of the output folder, the last step, throws on Mono: that one exception is let pass.
	/// </summary>
	static List<string> Convert(ConvertForm form, string file, string folder, params DialogResult[] answers)
	{
		form.Get<TextBox>("fileTextBox").Text = file;
		form.Get<TextBox>("folderTextBox").Text = folder;
		// The filter needs both frames on the stack, so a Process.Start failure anywhere other
		// than convertButton_Click, or any other exception, still fails the test.
		return Ui.Answering(() =>
		{
			try
			{
				form.Press("convertButton");
			}
			catch (Win32Exception e) when (e.StackTrace.Contains("System.Diagnostics.Process.Start") && e.StackTrace.Contains("convertButton_Click"))
			{
			}
		}, answers);
	}

	/// <summary>
	/// How many pixels of the image are dark: the ink on the page.
	/// </summary>
	static int Ink(string path)
	{
		using (var image = new Bitmap(path))
		{
			int ink = 0;
			// Every second pixel is sampled in both directions, so the count is about a quarter of
			// the dark pixels; thresholds such as 50 apply to this sampled count.
			for (int y = 0; y < image.Height; y += 2)
			{
				for (int x = 0; x < image.Width; x += 2)
				{
					ink += image.GetPixel(x, y).GetBrightness() < 0.5 ? 1 : 0;
				}
			}
			return ink;
		}
	}

	[Fact]
	public void ConvertWritesOneJpegPerPage()
	{
		string doc = Docx("report.docx", "Chapter one\nIt begins.", "Chapter two", "Chapter three\nThe end.");
		// The temp XPS files listed before are compared with those after the window closes, which
		// shows that the intermediate XPS is deleted.
		string[] xpsBefore = Directory.GetFiles(Path.GetTempPath(), "*.xps");
		Ui.WithWindow(form =>
		{
			Assert.Equal(new[] { Start, "Finished, successfully converted to JPG images." },
				Convert(form, doc, Path.Combine(dir, "best"), DialogResult.Yes, DialogResult.OK));
			Assert.Equal(new[] { "report-1.jpg", "report-2.jpg", "report-3.jpg" },
				Directory.GetFiles(Path.Combine(dir, "best")).Select(Path.GetFileName).OrderBy(f => f));
			Assert.All(Directory.GetFiles(Path.Combine(dir, "best")), page => Assert.True(Ink(page) > 50));
			// Convert must be enabled again once a conversion ends.
			Assert.True(form.Get<Button>("convertButton").Enabled);

			// Quality drops from the default 90 to 30, and the second run writes into its own
			// folder so the two first pages can be compared.
			form.Get<TrackBar>("trackBar").Value = 30;
			Convert(form, doc, Path.Combine(dir, "low"), DialogResult.Yes, DialogResult.OK);
		});
		Assert.Equal(xpsBefore, Directory.GetFiles(Path.GetTempPath(), "*.xps"));
		var best = new FileInfo(Path.Combine(dir, "best", "report-1.jpg"));
		var low = new FileInfo(Path.Combine(dir, "low", "report-1.jpg"));
		// A lower JPEG quality must give a smaller file for the same page.
		Assert.True(low.Length < best.Length);
	}

	[Fact]
	public void ChecksBeforeConvertingWriteNothing()
	{
		string doc = Docx("report.docx", "Text");
		string folder = Path.Combine(dir, "out");
		Ui.WithWindow(form =>
		{
			// A path of only a space counts as no file, and each check's message is the only
			// dialog, so the start question never comes.
			Assert.Equal(new[] { "Please select a Word file." }, Convert(form, " ", folder, DialogResult.OK));
			Assert.Equal(new[] { "Please input a output folder." }, Convert(form, doc, " ", DialogResult.OK));
			Assert.Equal(new[] { Start }, Convert(form, doc, folder, DialogResult.No));
			// Declining the start question must not even create the output folder.
			Assert.False(Directory.Exists(folder));

			Directory.CreateDirectory(folder);
			// This name differs from the output in case and page number, yet it still draws the
			// overwrite question in place of the start question. Answering No leaves the folder as
			// it was.
			File.WriteAllText(Path.Combine(folder, "REPORT-9.jpg"), "");
			Assert.Equal(new[] { "The output folder already exists same JPG files, do you sure to overwrite?" },
				Convert(form, doc, folder, DialogResult.No));
			Assert.Equal(new[] { "REPORT-9.jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName));
		});
	}

	[Fact]
	public void FailuresSayWhatFailed()
	{
		string notes = Path.Combine(dir, "notes.doc");
		File.WriteAllText(notes, "Not a Word file");
		string xps2img = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "xps2img.exe");
		Ui.WithWindow(form =>
		{
			// Text that is not a zip package makes the Word step fail, and this message says so.
			Assert.Equal(new[] { Start, "Failed to convert. This program need a compatible version of Microsoft Office Word installed on your computer." },
				Convert(form, notes, Path.Combine(dir, "notes"), DialogResult.Yes, DialogResult.OK));
			// With xps2img.exe moved aside only the image step can fail. The finally puts it back
			// even when the assert throws, so later tests still find it.
			File.Move(xps2img, xps2img + ".away");
			try
			{
				Assert.Equal(new[] { Start, "Failed to convert to image." },
					Convert(form, Docx("report.docx", "Text"), Path.Combine(dir, "report"), DialogResult.Yes, DialogResult.OK));
			}
			finally
			{
				File.Move(xps2img + ".away", xps2img);
			}
		});
	}

	[Fact]
	public void WithoutXpsExportOnlyTheFirstPageIsConverted()
	{
		// "turns" gives an outline figure of one point, which GDI+ refuses to draw.
		string two = Docx("two.docx", "First page turns", "Second page");
		// The dots check that only the last extension is dropped from the image name, giving
		// my.report-1.jpg.
		string dotted = Docx("my.report.docx", "Only page");
		System.Environment.SetEnvironmentVariable("STANDIN_WORD_WITHOUT_XPS", "1");
		try
		{
			Ui.WithWindow(form =>
			{
				// With two pages and no XPS, only page one is written, and the message says so.
				Assert.Equal(new[] { Start, "Finished, but only the first page successfully converted to JPG image." },
					Convert(form, two, Path.Combine(dir, "two"), DialogResult.Yes, DialogResult.OK));
				Assert.Equal(new[] { "two-1.jpg" }, Directory.GetFiles(Path.Combine(dir, "two")).Select(Path.GetFileName));
				string page = Path.Combine(dir, "two", "two-1.jpg");
				using (var image = new Bitmap(page))
				{
					Assert.Equal(PixelFormat.Format24bppRgb, image.PixelFormat);
					// The image must fit within 992 by 1404 and reach at least one of those sizes,
					// so any scaling that keeps the aspect ratio passes.
					Assert.True(image.Width <= 992 && image.Height <= 1404 && (image.Width == 992 || image.Height == 1404));
					// The single line of text sits near the top, so the middle of the page must be
					// white background.
					Assert.True(image.GetPixel(image.Width / 2, image.Height / 2).GetBrightness() > 0.95);
				}
				Assert.True(Ink(page) > 50);

				// A one-page document without XPS gets the plain success message, in the singular.
				Assert.Equal(new[] { Start, "Finished, successfully converted to JPG image." },
					Convert(form, dotted, Path.Combine(dir, "dotted"), DialogResult.Yes, DialogResult.OK));
				Assert.Equal(new[] { "my.report-1.jpg" }, Directory.GetFiles(Path.Combine(dir, "dotted")).Select(Path.GetFileName));
			});
		}
		finally
		{
			System.Environment.SetEnvironmentVariable("STANDIN_WORD_WITHOUT_XPS", null);
		}
	}
}
