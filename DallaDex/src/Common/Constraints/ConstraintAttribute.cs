using System;
using System.Reflection;

namespace Common.Constraints {
	/// <summary>
	/// 
	/// This instruction adds 'runtime' constraint into the class.
	/// It also checks if any constraints have been violated.
	/// It can only catch constraint violations in public fields.
	/// Please note that this class should always be called within a 
	/// large try catch statement with the code, because it may return an
	/// exception to indicate that the constraint has failed.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
	public abstract class ConstraintAttribute : Attribute {
		/// <summary>
		/// Set by each concrete constraint's constructor and created through
		/// Activator.CreateInstance when validation fails, so it needs a public parameterless
		/// constructor.
		/// </summary>
		protected Type m_exceptionType;

		/// <summary>
		/// Checks the validity of the entire class, without having to implement an 'is' method or
		/// to manually call upon the ValidateField method.  Will cycle through all constraints
		/// in the class and any public fields that it contains.
		/// </summary>
		public static void CheckClass( Object obj ) {
			//check the constraints on all the fields first
			CheckFields( obj );

			//now for the class attributes
			ConstraintAttribute[] attributes = (ConstraintAttribute[]) obj.GetType().GetCustomAttributes( typeof( ConstraintAttribute ), true );

			//validate field values/array insertions
			foreach( ConstraintAttribute attr in attributes ) {
				// Class-level constraints get the whole object, not a field value, so they can
				// compare several fields of it.
				attr.Validate( obj );
			}			
		}

		/// <summary>
		/// Checks the fields of an object against the attributes associated with them
		/// </summary>
		public static void CheckFields( Object obj ) {
			//cycle through all public fields
			ConstraintAttribute[] attributes;
			// Only public instance fields are checked here; private fields with constraints are
			// checked only through CheckFieldValue.
			foreach( FieldInfo field in obj.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) ) {
				// Attribute.GetCustomAttributes on a field also returns subclasses, so every
				// concrete constraint on the field is found.
				attributes = (ConstraintAttribute[]) Attribute.GetCustomAttributes( field, typeof( ConstraintAttribute ) );
				
				//validate field values/array insertions
				foreach( ConstraintAttribute attr in attributes ) {

					// The first failing constraint throws and stops the loop, so later constraints
					// and fields are not checked.
					attr.Validate( field.GetValue( obj ) );
				}
			}
		}
	
		/// <summary>
		/// Checks the validity of a field value against the constraints in the field attributes
		/// </summary>
		public static void CheckFieldValue( Type hostingType, string fieldName, Object theValue ) {
			// The field is looked up on hostingType only, not its base types; a misspelled or
			// inherited name gives a null FieldInfo and the call fails instead of skipping the
			// check.
			ConstraintAttribute[] attributes = (ConstraintAttribute[]) Attribute.GetCustomAttributes( hostingType.GetField( fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ), typeof( ConstraintAttribute ) );

			//validate field values/array insertions
			foreach( ConstraintAttribute attr in attributes ) {
				// The value is checked before the caller stores it, so a throw leaves the field
				// unchanged.
				attr.Validate( theValue );
			}
		}

		/// <summary>
		/// Retrieves the value of a field (public or protected).
		/// 
		/// Throws an exception if the name doesn't exist.
		/// </summary>
		public static Object GetFieldValue( Object instance, string fieldName ) {
			Type hostingType = instance.GetType();
			FieldInfo fInfo = hostingType.GetField( fieldName, 
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );

			//cycle up the parent until the field is found
			while ( fInfo == null && hostingType != typeof(Object) ) {
				hostingType = hostingType.BaseType;
				fInfo = hostingType.GetField( fieldName, 
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
			}

			//throw the exception if nothing is found
			if ( fInfo == null ) {
				// Reached when even System.Object has no such field.
				throw new ArgumentException( "The instance doesn't contain a field with that name" );
			}

			//return the value of the field
			return fInfo.GetValue( instance );
		}

		/// <summary>
		/// Receives a field value for field constraints, or the whole object for class constraints.
		/// </summary>
		public abstract void Validate( Object val );

		//read-only properties
		public abstract string Description { get; }
	}
}
