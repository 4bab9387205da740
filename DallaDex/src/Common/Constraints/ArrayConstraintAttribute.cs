using System;
using System.Reflection;

namespace Common.Constraints {
	/// <summary>
	/// Constraints checked when an element is added to an array field, before the add takes place.
	/// </summary>
	public abstract class ArrayConstraintAttribute : ConstraintAttribute {
		/// <summary>
		/// The static approach is used to validate them.  This is because there is no logical place to store
		/// and check a field value, because there is no way to know when the value is being added.
		/// 
		/// The Field is passed as a reference so that no copying is done by valueobject, and the length can
		/// be retrieved easily.  The Field cannot be null.
		/// 
		/// newVal is the val being added (to check length)
		/// </summary>
		public static void CheckFieldArrayAdd( Object parent, Type hostingType, string fieldName, Object theValue ) {
			// Public and non-public instance fields of hostingType are searched, but not those of
			// its base types.
			FieldInfo field = hostingType.GetField( fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
			ConstraintAttribute[] attributes = (ConstraintAttribute[]) Attribute.GetCustomAttributes( field, typeof( ArrayConstraintAttribute ) );

			//validate array insertions
			ArrayConstraintAttribute arConst;
			foreach( ConstraintAttribute attr in attributes ) {				
				// The cast holds because only ArrayConstraintAttribute instances were requested.
				arConst = (ArrayConstraintAttribute)attr;
				// The field must hold an Object[] (or null); any other array element type makes
				// this cast throw.
				arConst.ValidateAdd( (Object[])field.GetValue( parent ), theValue );							
			}

		}

		public abstract void ValidateAdd( Object[] array, Object newVal );
	}
}
