// Plain stand-in for xps2img.exe, which these machines lack; it is not that program. It takes
// the arguments that ConvertForm.convertXPS passes, reads the FixedPages of the XPS package in
// order and draws each on white, at its Width x Height, with its Glyphs' text at their origins,
// into <folder><image name><page number>.jpg at the given JPEG quality.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

static class Program
{
	static readonly XNamespace Xps = "http://schemas.microsoft.com/xps/2005/06";

	static int Main(string[] args)
	{
		try
		{
			string imageName = null;
			long quality = -1;
			// Any option other than the ones ConvertForm passes throws here, although xps2img
			// itself accepts more options.
			foreach (string option in args.Skip(2))
			{
				if (option.StartsWith("--image-name="))
				{
					imageName = option.Substring("--image-name=".Length);
				}
				else if (option.StartsWith("--jpeg-quality="))
				{
					quality = long.Parse(option.Substring("--jpeg-quality=".Length));
				}
				else if (option != "--file-type=jpeg" && option != "--shorten-extension" && option != "--ignore-errors")
				{
					throw new ArgumentException("unknown option " + option);
				}
			}
			if (args.Length < 2 || imageName == null || quality < 0)
			{
				throw new ArgumentException("usage: xps2img <xps> <folder> --image-name=<name> --jpeg-quality=<n> --file-type=jpeg --shorten-extension --ignore-errors");
			}
			using (var zip = new ZipArchive(File.OpenRead(args[0])))
			{
				string sequence = Resolve("/", Load(zip, "/_rels/.rels").Elements()
					.First(r => (string)r.Attribute("Type") == "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation").Attribute("Target").Value);
				List<string> pages = (from document in Load(zip, sequence).Elements(Xps + "DocumentReference")
									  let fdoc = Resolve(sequence, (string)document.Attribute("Source"))
									  from page in Load(zip, fdoc).Elements(Xps + "PageContent")
									  select Resolve(fdoc, (string)page.Attribute("Source"))).ToList();
				for (int i = 0; i < pages.Count; i++)
				{
					string image = Path.Combine(args[1], imageName + (i + 1) + ".jpg");
					Draw(Load(zip, pages[i]), image, quality);
					Console.WriteLine("[{0,3}%] {1}", (i + 1) * 100 / pages.Count, image);
				}
			}
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("xps2img: " + e.Message);
			return 1;
		}
	}

	static string Resolve(string part, string source)
	{
		return Uri.UnescapeDataString(new Uri(new Uri("http://package" + part), source).AbsolutePath);
	}

	static XElement Load(ZipArchive zip, string part)
	{
		using (Stream stream = zip.GetEntry(part.TrimStart('/')).Open())
		{
			return XElement.Load(stream);
		}
	}

	static void Draw(XElement page, string image, long quality)
	{
		using (var bitmap = new Bitmap((int)Math.Ceiling((double)page.Attribute("Width")), (int)Math.Ceiling((double)page.Attribute("Height"))))
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.Clear(Color.White);
			foreach (XElement glyphs in page.Descendants(Xps + "Glyphs"))
			{
				using (var font = new Font(FontFamily.GenericSansSerif, (float)glyphs.Attribute("FontRenderingEmSize"), GraphicsUnit.Pixel))
				{
					// The origin is on the baseline; DrawString takes the top of the line.
					float ascent = font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
					string text = (string)glyphs.Attribute("UnicodeString");
					graphics.DrawString(text.StartsWith("{}") ? text.Substring(2) : text, font, Brushes.Black,
						(float)glyphs.Attribute("OriginX"), (float)glyphs.Attribute("OriginY") - ascent, StringFormat.GenericTypographic);
				}
			}
			var parameters = new EncoderParameters(1);
			parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
			bitmap.Save(image, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid), parameters);
		}
	}
}
