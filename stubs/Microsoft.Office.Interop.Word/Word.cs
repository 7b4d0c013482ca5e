// Plain stand-in for Microsoft Word, which these machines lack; it is not Word. The form creates
// it by the ProgID "Word.Application". It reads a .docx: the text of each paragraph of
// word/document.xml, one page per explicit page break; it saves that as XPS.
using System;
using System.Collections.Generic;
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
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			var document = new StandInDocument((string)FileName);
			open.Add(document);
			return document;
		}

		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			foreach (StandInDocument document in open)
			{
				document.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
			}
			open = null;
		}
	}

	public class StandInDocument : Document
	{
		static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		static readonly XNamespace Xps = "http://schemas.microsoft.com/xps/2005/06";

		// A4 at 96 per inch; the text starts one inch in, one line every LineHeight.
		public const double Width = 793.7, Height = 1122.5, Margin = 96, LineHeight = 24, EmSize = 16;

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
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Writes an XPS package: one FixedPage per page, each line's text in a Glyphs element.
		/// </summary>
		public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
			ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
			ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
			ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks,
			ref object CompatibilityMode)
		{
			if ((WdSaveFormat)FileFormat != WdSaveFormat.wdFormatXPS)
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

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			pages = null;
		}
	}
}
