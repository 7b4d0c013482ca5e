// Plain stand-in for Microsoft Word, which these machines lack; it is not Word. The form creates
// it by the ProgID "Word.Application". It reads a .docx: the text of each paragraph of
// word/document.xml, one page per explicit page break; it saves that as XPS and gives each
// page's metafile. With the environment variable STANDIN_WORD_WITHOUT_XPS set to 1 it is a Word
// without XPS export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
	[ProgId("Word.Application")]
	public class StandInWord : Application, Documents
	{
		List<StandInDocument> open = new List<StandInDocument>();

		public Documents Documents
		{
			get { return this; }
		}

		/// <summary>
		/// Reads the .docx; what is missing or not a .docx makes it throw, as Word does.
		/// </summary>
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object option5, ref object option6, ref object option7, ref object option8, ref object option9, ref object option10,
			ref object option11, ref object option12, ref object option13, ref object option14, ref object option15, ref object option16)
		{
			var document = new StandInDocument((string)FileName);
			open.Add(document);
			return document;
		}

		public void Quit(ref object SaveChanges, ref object option2, ref object option3)
		{
			foreach (StandInDocument document in open)
			{
				document.Close(ref SaveChanges, ref option2, ref option3);
			}
			open = null;
		}
	}

	class StandInDocument : Document
	{
		static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		static readonly XNamespace Xps = "http://schemas.microsoft.com/xps/2005/06";

		// A4 at 96 per inch; the text starts one inch in, one line every LineHeight.
		public const float Width = 793.7f, Height = 1122.5f, Margin = 96, LineHeight = 24, EmSize = 16;

		// The lines of each page.
		List<List<string>> pages = new List<List<string>> { new List<string>() };

		public StandInDocument(string path)
		{
			using (var zip = new ZipArchive(File.OpenRead(path)))
			using (Stream xml = zip.GetEntry("word/document.xml").Open())
			{
				foreach (XElement paragraph in XDocument.Load(xml).Descendants(W + "p"))
				{
					string line = "";
					foreach (XElement part in paragraph.Descendants())
					{
						if (part.Name == W + "t")
						{
							line += part.Value;
						}
						else if (part.Name == W + "br" && (string)part.Attribute(W + "type") == "page")
						{
							pages.Last().Add(line);
							pages.Add(new List<string>());
							line = "";
						}
					}
					pages.Last().Add(line);
				}
			}
		}

		public Windows Windows
		{
			get { return new StandInList(new[] { new StandInWindow(pages) }); }
		}

		/// <summary>
		/// Writes an XPS package: one FixedPage per page, each line's text in a Glyphs element.
		/// </summary>
		public void SaveAs2(ref object FileName, ref object FileFormat, ref object option3, ref object option4, ref object option5,
			ref object option6, ref object option7, ref object option8, ref object option9, ref object option10, ref object option11,
			ref object option12, ref object option13, ref object option14, ref object option15, ref object option16, ref object option17)
		{
			if ((WdSaveFormat)FileFormat != WdSaveFormat.wdFormatXPS || Environment.GetEnvironmentVariable("STANDIN_WORD_WITHOUT_XPS") == "1")
			{
				throw new NotSupportedException("The stand-in Word saves XPS only.");
			}
			using (var zip = new ZipArchive(File.Create((string)FileName), ZipArchiveMode.Create))
			{
				Save(zip, "[Content_Types].xml", XElement.Parse("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
					+ "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
					+ "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>"
					+ "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>"
					+ "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/></Types>"));
				Save(zip, "_rels/.rels", XElement.Parse("<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
					+ "<Relationship Id=\"R0\" Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"/FixedDocumentSequence.fdseq\"/></Relationships>"));
				Save(zip, "FixedDocumentSequence.fdseq", XElement.Parse("<FixedDocumentSequence xmlns=\"http://schemas.microsoft.com/xps/2005/06\">"
					+ "<DocumentReference Source=\"/Documents/1/FixedDocument.fdoc\"/></FixedDocumentSequence>"));
				Save(zip, "Documents/1/FixedDocument.fdoc", new XElement(Xps + "FixedDocument",
					pages.Select((page, i) => new XElement(Xps + "PageContent", new XAttribute("Source", "Pages/" + (i + 1) + ".fpage")))));
				for (int i = 0; i < pages.Count; i++)
				{
					Save(zip, "Documents/1/Pages/" + (i + 1) + ".fpage", new XElement(Xps + "FixedPage",
						new XAttribute("Width", Width), new XAttribute("Height", Height), new XAttribute(XNamespace.Xml + "lang", "und"),
						pages[i].Select((line, n) => line == "" ? null : new XElement(Xps + "Glyphs",
							new XAttribute("OriginX", Margin), new XAttribute("OriginY", Margin + (n + 1) * LineHeight),
							new XAttribute("FontRenderingEmSize", EmSize), new XAttribute("Fill", "#FF000000"),
							new XAttribute("UnicodeString", line.StartsWith("{") ? "{}" + line : line)))));
				}
			}
		}

		static void Save(ZipArchive zip, string part, XElement xml)
		{
			using (Stream stream = zip.CreateEntry(part).Open())
			{
				xml.Save(stream);
			}
		}

		public void Close(ref object SaveChanges, ref object option2, ref object option3)
		{
			pages = null;
		}
	}

	/// <summary>
	/// The document's one window, which is also its one pane.
	/// </summary>
	class StandInWindow : Window, Pane
	{
		readonly List<List<string>> pages;

		public StandInWindow(List<List<string>> pages)
		{
			this.pages = pages;
		}

		public Panes Panes
		{
			get { return new StandInList(new[] { this }); }
		}

		public Pages Pages
		{
			get { return new StandInList(pages.Select(lines => new StandInPage(lines)).ToList()); }
		}
	}

	class StandInList : Windows, Panes, Pages
	{
		readonly IList items;

		public StandInList(IList items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public Page this[int index]
		{
			get { return (Page)items[index - 1]; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	class StandInPage : Page
	{
		readonly List<string> lines;

		public StandInPage(List<string> lines)
		{
			this.lines = lines;
		}

		/// <summary>
		/// An EMF of the page at its size, 96 per inch: the outline of each line's text, filled
		/// black in one EMR_POLYPOLYGON16.
		/// </summary>
		public object EnhMetaFileBits
		{
			get
			{
				int width = (int)Math.Ceiling(StandInDocument.Width), height = (int)Math.Ceiling(StandInDocument.Height);
				var text = new GraphicsPath();
				FontFamily family = FontFamily.GenericSansSerif;
				float ascent = StandInDocument.EmSize * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);
				for (int n = 0; n < lines.Count; n++)
				{
					text.AddString(lines[n], family, (int)FontStyle.Regular, StandInDocument.EmSize,
						new PointF(StandInDocument.Margin, StandInDocument.Margin + (n + 1) * StandInDocument.LineHeight - ascent), StringFormat.GenericTypographic);
				}
				text.Flatten();
				PointF[] points = text.PathPoints;
				byte[] types = text.PathTypes;
				// One polygon for each figure of the outline; GDI+ refuses one of fewer than three
				// points, which fills nothing anyway, so those are left out.
				var figures = new List<List<PointF>>();
				for (int i = 0; i < points.Length; i++)
				{
					if ((types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
					{
						figures.Add(new List<PointF>());
					}
					figures[figures.Count - 1].Add(points[i]);
				}
				figures.RemoveAll(figure => figure.Count < 3);
				int count = figures.Sum(figure => figure.Count);
				var emf = new BinaryWriter(new MemoryStream());
				// EMR_HEADER: bounds in pixels, frame in hundredths of a millimetre (both inclusive),
				// a reference device of 960 pixels to 254 mm; its size and record count are set last.
				Write(emf, 1, 88, 0, 0, width - 1, height - 1, 0, 0, (width - 1) * 2540 / 96, (height - 1) * 2540 / 96,
					0x464D4520, 0x10000, 0, 0, 1, 0, 0, 0, 960, 960, 254, 254);
				// EMR_SELECTOBJECT of the stock black brush.
				Write(emf, 37, 12, unchecked((int)0x80000004));
				if (count > 0)
				{
					Rectangle bounds = Rectangle.Round(text.GetBounds());
					Write(emf, 91, 32 + figures.Count * 4 + count * 4, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom, figures.Count, count);
					figures.ForEach(figure => emf.Write(figure.Count));
					foreach (PointF point in figures.SelectMany(figure => figure))
					{
						emf.Write((short)Math.Round(point.X));
						emf.Write((short)Math.Round(point.Y));
					}
				}
				// EMR_EOF, with no palette.
				Write(emf, 14, 20, 0, 16, 20);
				byte[] bytes = ((MemoryStream)emf.BaseStream).ToArray();
				BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 48);
				BitConverter.GetBytes(count > 0 ? 4 : 3).CopyTo(bytes, 52);
				return bytes;
			}
		}

		static void Write(BinaryWriter emf, params int[] values)
		{
			foreach (int value in values)
			{
				emf.Write(value);
			}
		}
	}
}
