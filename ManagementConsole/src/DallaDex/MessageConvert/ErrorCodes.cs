namespace DallaDex.MessageConvert
{
	/// <summary>
	/// Short error numbers the management database reports (DallaDexException.shortError) that
	/// the console answers with messages of its own. The same numbers are written as literals in
	/// fmAppWizard and fmImportWizard.
	/// </summary>
	public sealed class ErrorCodes
	{
		/// <summary>The package file is already a version of a package (0xBD20).</summary>
		public const uint AM_DBE_DUPLICATE_PACKAGEVERSION_SFT = 0xBD20;

		/// <summary>The package GUID belongs to another package (0xBD34).</summary>
		public const uint SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED = 0xBD34;

		private ErrorCodes() { }
	}
}
