// Stand-in for Microsoft Word's COM interop assembly, which no registry here serves: only the
// types and members that ConvertForm.cs calls, with the signatures that its calls need.
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Only wdFormatXPS is declared, with the value 18 that it also has in Word, whose enum
	/// declares many more save formats.
	/// </summary>
	public enum WdSaveFormat
	{
		wdFormatXPS = 18
	}

	public interface _Application
	{
		Documents Documents { get; }
		void Quit(ref object SaveChanges, ref object option2, ref object option3);
	}

	public interface Application : _Application
	{
	}

	public interface Documents
	{
		Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object option5, ref object option6, ref object option7, ref object option8, ref object option9, ref object option10,
			ref object option11, ref object option12, ref object option13, ref object option14, ref object option15, ref object option16);
	}

	public interface _Document
	{
		Windows Windows { get; }
		void SaveAs2(ref object FileName, ref object FileFormat, ref object option3, ref object option4, ref object option5,
			ref object option6, ref object option7, ref object option8, ref object option9, ref object option10, ref object option11,
			ref object option12, ref object option13, ref object option14, ref object option15, ref object option16, ref object option17);
		void Close(ref object SaveChanges, ref object option2, ref object option3);
	}

	public interface Document : _Document
	{
	}

	public interface Windows : IEnumerable
	{
	}

	public interface Window
	{
		Panes Panes { get; }
	}

	public interface Panes : IEnumerable
	{
	}

	public interface Pane
	{
		Pages Pages { get; }
	}

	public interface Pages : IEnumerable
	{
		int Count { get; }
		Page this[int index] { get; }
	}

	public interface Page
	{
		object EnhMetaFileBits { get; }
	}
}
