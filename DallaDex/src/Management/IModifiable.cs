/*
 * Declares state queries for objects tracked as unmodified, modified, added or deleted.
 */
namespace DallaDex.Management
{

	public interface IModifiable
	{
		State GetState();
		bool isModified();
		bool isUnmodified();

		bool isAdded();
		bool isDeleted();
		bool isDirty();
	}

	public enum State {
		Unmodified,
		Modified,
		Added,
		Deleted
	}
}
