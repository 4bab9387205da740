// Stand-in for Interop.ActiveDs, the interop assembly of the ADSI COM library (activeds.tlb).
// Only the interfaces and members the project calls. The objects behind them are made by the
// System.DirectoryServices stand-in (stubs/System.DirectoryServices), which answers from the
// directory data file, and are handed out by DirectoryEntry.NativeObject and Invoke("Members").
using System.Collections;

namespace Interop.ActiveDs
{
	/// <summary>Any directory object (ADSI IADs).</summary>
	public interface IADs
	{
		string Name { get; }
		string ADsPath { get; }
		object Get(string bstrName);
	}

	/// <summary>A directory object holding others; enumeration honours Filter (class names).</summary>
	public interface IADsContainer : IADs, IEnumerable
	{
		object Filter { get; set; }
	}

	/// <summary>The members of a group, as returned by IADsGroup.Members().</summary>
	public interface IADsMembers : IEnumerable
	{
	}

	/// <summary>A user account.</summary>
	public interface IADsUser : IADs
	{
	}

	/// <summary>A group account.</summary>
	public interface IADsGroup : IADs
	{
	}
}

// The console imports this namespace (`using ActiveDs;`) without naming a type from it; a
// namespace only exists for another assembly when it holds a type, hence this empty one.
namespace ActiveDs
{
	internal class NamespaceMarker
	{
	}
}
