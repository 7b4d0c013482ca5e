// Stand-in for Microsoft Word's COM interop assembly, which no registry here serves: only the
// types and members that ConvertForm.cs calls, with the signatures that its calls need.
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
	public enum WdSaveFormat
	{
		wdFormatXPS = 18
	}

	public interface _Application
	{
		Documents Documents { get; }
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public interface Application : _Application
	{
	}

	public interface Documents
	{
		Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
	}

	public interface _Document
	{
		Windows Windows { get; }
		void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
			ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
			ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
			ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks,
			ref object CompatibilityMode);
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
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
