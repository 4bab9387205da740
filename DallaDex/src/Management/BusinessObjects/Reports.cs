/*
 * Defines eight serializable report-row classes that hold values filled in by callers and compute
 * nothing themselves. Each class follows the same pattern. The constructor applies field defaults.
 * Each property setter runs a constraint check for its field, stores the value and then calls
 * Modify. Clone builds a fresh instance and copies the inherited m_state and every data field
 * directly. Equals and GetHashCode cover the same data fields in the same order but leave m_state
 * out, so a field added to any class has to go into Clone, Equals, GetHashCode and a property to
 * keep them in step.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
	#region application usage details object

	/// <summary>
	/// Report row for one application and one username, with four session counts and two durations.
	/// Every value is set by a caller and none is calculated here. [Serializable] makes the runtime
	/// formatter include all instance fields, private ones too.
	/// </summary>
	[Serializable]
	public class RptAppUsageDetails : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Runs the field defaults on every new instance, including the blank one Clone() creates,
		/// whose values the copy step then overwrites.
		/// </summary>
		public RptAppUsageDetails() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		/// <summary>
		/// Returns object to satisfy ICloneable, so callers cast the result back to
		/// RptAppUsageDetails.
		/// </summary>
		public virtual object Clone() {
			RptAppUsageDetails copy = new RptAppUsageDetails();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Writes into an existing instance by assigning fields directly rather than through the
		/// properties. The constraint checks and Modify are therefore skipped on the copy. A null
		/// copy throws NullReferenceException on the first assignment.
		/// </summary>
		public void Clone(RptAppUsageDetails copy) {
			// The inherited state is copied as it stands, so a clone of a modified object reports
			// the same state as its source.
			copy.m_state = m_state;
			// Each cast unboxes the value SmartClone returns. Unboxing succeeds only when the cast
			// names the exact boxed type, so the cast has to match the field's type.
			copy.m_appId = (int)SmartClone(m_appId);
			copy.m_appDisplayName = (string)SmartClone(m_appDisplayName);
			copy.m_username = (string)SmartClone(m_username);
			copy.m_sessionsStartedBeforePeriod = (int)SmartClone(m_sessionsStartedBeforePeriod);
			copy.m_sessionsStartedWithinPeriod = (int)SmartClone(m_sessionsStartedWithinPeriod);
			copy.m_sessions = (int)SmartClone(m_sessions);
			copy.m_totalSessionDuration = (int)SmartClone(m_totalSessionDuration);
			copy.m_averageSessionDuration = (int)SmartClone(m_averageSessionDuration);
		}

		/// <summary>
		/// Requires the exact runtime type, so an instance of a subclass is never equal to this
		/// class or the reverse. m_state is not compared, so two rows that differ only in state are
		/// equal.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptAppUsageDetails))
			{
				return false;
			}

			RptAppUsageDetails rhs = (RptAppUsageDetails)other;

			// Object.Equals boxes the ints and compares their values. For the strings it treats
			// two nulls as equal and otherwise compares ordinally and case-sensitively.
			if (!Object.Equals(m_appId, rhs.m_appId)) { return false; }
			if (!Object.Equals(m_appDisplayName, rhs.m_appDisplayName)) { return false; }
			if (!Object.Equals(m_username, rhs.m_username)) { return false; }
			if (!Object.Equals(m_sessionsStartedBeforePeriod, rhs.m_sessionsStartedBeforePeriod)) { return false; }
			if (!Object.Equals(m_sessionsStartedWithinPeriod, rhs.m_sessionsStartedWithinPeriod)) { return false; }
			if (!Object.Equals(m_sessions, rhs.m_sessions)) { return false; }
			if (!Object.Equals(m_totalSessionDuration, rhs.m_totalSessionDuration)) { return false; }
			if (!Object.Equals(m_averageSessionDuration, rhs.m_averageSessionDuration)) { return false; }
			return true;
		}

		/// <summary>
		/// Mixes the same eight fields that Equals compares, so equal objects always produce equal
		/// hashes. A null string adds 0. Because the multiplier 31 is applied at every step, the
		/// result depends on field order.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the repeated multiply-and-add wrap around on overflow instead of
			// throwing, even in a checked build.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + m_appId.GetHashCode();
				hash = hash * 31 + (m_appDisplayName == null ? 0 : m_appDisplayName.GetHashCode());
				hash = hash * 31 + (m_username == null ? 0 : m_username.GetHashCode());
				hash = hash * 31 + m_sessionsStartedBeforePeriod.GetHashCode();
				hash = hash * 31 + m_sessionsStartedWithinPeriod.GetHashCode();
				hash = hash * 31 + m_sessions.GetHashCode();
				hash = hash * 31 + m_totalSessionDuration.GetHashCode();
				hash = hash * 31 + m_averageSessionDuration.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		/// <summary>
		/// Backing storage for the properties. Each setter passes the field's identifier as a
		/// string, so renaming a field means updating that string as well.
		/// </summary>
		private int m_appId;
		private string m_appDisplayName;
		private string m_username;
		private int m_sessionsStartedBeforePeriod;
		private int m_sessionsStartedWithinPeriod;
		private int m_sessions;
		private int m_totalSessionDuration;
		private int m_averageSessionDuration;

		#endregion

		#region accessors

		public int appId {
			get { return m_appId; }
			// Every setter in this file follows this order: check, assign, Modify. If the check
			// throws, the field keeps its old value and Modify is not called.
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_appId", value); m_appId = value; Modify(); }
		}

		public string appDisplayName {
			get { return m_appDisplayName; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_appDisplayName", value); m_appDisplayName = value; Modify(); }
		}

		public string username {
			get { return m_username; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_username", value); m_username = value; Modify(); }
		}

		public int sessionsStartedBeforePeriod {
			get { return m_sessionsStartedBeforePeriod; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_sessionsStartedBeforePeriod", value); m_sessionsStartedBeforePeriod = value; Modify(); }
		}

		public int sessionsStartedWithinPeriod {
			get { return m_sessionsStartedWithinPeriod; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_sessionsStartedWithinPeriod", value); m_sessionsStartedWithinPeriod = value; Modify(); }
		}

		public int sessions {
			get { return m_sessions; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_sessions", value); m_sessions = value; Modify(); }
		}

		/// <summary>
		/// Stored as a plain int. Its unit is not fixed anywhere in this class.
		/// </summary>
		public int totalSessionDuration {
			get { return m_totalSessionDuration; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_totalSessionDuration", value); m_totalSessionDuration = value; Modify(); }
		}

		/// <summary>
		/// Set on its own. Nothing here derives it from totalSessionDuration and sessions, so a
		/// caller that changes one of them must update this value too.
		/// </summary>
		public int averageSessionDuration {
			get { return m_averageSessionDuration; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptAppUsageDetails), "m_averageSessionDuration", value); m_averageSessionDuration = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region usergroups usage details object

	/// <summary>
	/// Report row for one user and one package: the package's id and name plus the same session
	/// counts and durations as RptAppUsageDetails. The two classes share no base beyond
	/// BusinessObject, so a change to one has to be repeated in the other.
	/// </summary>
	[Serializable]
	public class RptUserGroupUsageDetails : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Applies field defaults before any property is read, as in every class here.
		/// </summary>
		public RptUserGroupUsageDetails() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		/// <summary>
		/// Returns a new instance filled by the overload below.
		/// </summary>
		public virtual object Clone() {
			RptUserGroupUsageDetails copy = new RptUserGroupUsageDetails();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Direct field assignment again bypasses constraint checks and Modify on the copy. A field
		/// left out of this list would keep its default in clones.
		/// </summary>
		public void Clone(RptUserGroupUsageDetails copy) {
			copy.m_state = m_state;
			copy.m_userName = (string)SmartClone(m_userName);
			copy.m_packageId = (int)SmartClone(m_packageId);
			copy.m_packageName = (string)SmartClone(m_packageName);
			// SmartClone's result for value fields is unboxed by the cast. Changing a field's type
			// without changing its cast throws InvalidCastException.
			copy.m_sessionsStartedBeforePeriod = (int)SmartClone(m_sessionsStartedBeforePeriod);
			copy.m_sessionsStartedWithinPeriod = (int)SmartClone(m_sessionsStartedWithinPeriod);
			copy.m_sessions = (int)SmartClone(m_sessions);
			copy.m_totalSessionDuration = (int)SmartClone(m_totalSessionDuration);
			copy.m_averageSessionDuration = (int)SmartClone(m_averageSessionDuration);
		}

		/// <summary>
		/// Exact-type check, with m_state excluded from the comparison, as in the other classes.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptUserGroupUsageDetails))
			{
				return false;
			}

			RptUserGroupUsageDetails rhs = (RptUserGroupUsageDetails)other;

			// Compares userName first here, where RptAppUsageDetails starts with its id. The order
			// affects only which mismatch ends the comparison first.
			if (!Object.Equals(m_userName, rhs.m_userName)) { return false; }
			if (!Object.Equals(m_packageId, rhs.m_packageId)) { return false; }
			if (!Object.Equals(m_packageName, rhs.m_packageName)) { return false; }
			if (!Object.Equals(m_sessionsStartedBeforePeriod, rhs.m_sessionsStartedBeforePeriod)) { return false; }
			if (!Object.Equals(m_sessionsStartedWithinPeriod, rhs.m_sessionsStartedWithinPeriod)) { return false; }
			if (!Object.Equals(m_sessions, rhs.m_sessions)) { return false; }
			if (!Object.Equals(m_totalSessionDuration, rhs.m_totalSessionDuration)) { return false; }
			if (!Object.Equals(m_averageSessionDuration, rhs.m_averageSessionDuration)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				// Hash order follows field order (userName, then packageId, then packageName), so
				// reordering these lines changes every hash value but not whether equal objects
				// match.
				hash = hash * 31 + (m_userName == null ? 0 : m_userName.GetHashCode());
				hash = hash * 31 + m_packageId.GetHashCode();
				hash = hash * 31 + (m_packageName == null ? 0 : m_packageName.GetHashCode());
				hash = hash * 31 + m_sessionsStartedBeforePeriod.GetHashCode();
				hash = hash * 31 + m_sessionsStartedWithinPeriod.GetHashCode();
				hash = hash * 31 + m_sessions.GetHashCode();
				hash = hash * 31 + m_totalSessionDuration.GetHashCode();
				hash = hash * 31 + m_averageSessionDuration.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		/// <summary>
		/// Spelled m_userName in this class and m_username in RptAppUsageDetails and
		/// RptNamedUserCompliancy. The constraint-check strings use each class's own spelling.
		/// </summary>
		private string m_userName;
		private int m_packageId;
		private string m_packageName;
		private int m_sessionsStartedBeforePeriod;
		private int m_sessionsStartedWithinPeriod;
		private int m_sessions;
		private int m_totalSessionDuration;
		private int m_averageSessionDuration;

		#endregion

		#region accessors

		public string userName {
			get { return m_userName; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_userName", value); m_userName = value; Modify(); }
		}

		public int packageId {
			get { return m_packageId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_packageId", value); m_packageId = value; Modify(); }
		}

		public string packageName {
			get { return m_packageName; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_packageName", value); m_packageName = value; Modify(); }
		}

		public int sessionsStartedBeforePeriod {
			get { return m_sessionsStartedBeforePeriod; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_sessionsStartedBeforePeriod", value); m_sessionsStartedBeforePeriod = value; Modify(); }
		}

		public int sessionsStartedWithinPeriod {
			get { return m_sessionsStartedWithinPeriod; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_sessionsStartedWithinPeriod", value); m_sessionsStartedWithinPeriod = value; Modify(); }
		}

		public int sessions {
			get { return m_sessions; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_sessions", value); m_sessions = value; Modify(); }
		}

		public int totalSessionDuration {
			get { return m_totalSessionDuration; }
			// The check runs before assignment, so a rejected value never reaches
			// m_totalSessionDuration.
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_totalSessionDuration", value); m_totalSessionDuration = value; Modify(); }
		}

		public int averageSessionDuration {
			get { return m_averageSessionDuration; }
			// As in RptAppUsageDetails, this average is set separately and not recomputed from the
			// other fields.
			set { ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupUsageDetails), "m_averageSessionDuration", value); m_averageSessionDuration = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region license group usage report object

	/// <summary>
	/// Report row for one license within a license group. It carries group and license ids,
	/// descriptive strings, and three integer counts.
	/// </summary>
	[Serializable]
	public class RptLicenseUsage : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Field defaults applied at construction, as elsewhere in this file.
		/// </summary>
		public RptLicenseUsage() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		/// <summary>
		/// Creates a fresh instance and delegates field copying to the overload that takes a
		/// target.
		/// </summary>
		public virtual object Clone() {
			RptLicenseUsage copy = new RptLicenseUsage();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies all eight data fields plus the state. The three strings go through SmartClone
		/// like the ints.
		/// </summary>
		public void Clone(RptLicenseUsage copy) {
			copy.m_state = m_state;
			copy.m_licenseGroupId = (int)SmartClone(m_licenseGroupId);
			copy.m_licenseGroupName = (string)SmartClone(m_licenseGroupName);
			copy.m_licenseId = (int)SmartClone(m_licenseId);
			copy.m_licenseDescription = (string)SmartClone(m_licenseDescription);
			copy.m_licenseType = (string)SmartClone(m_licenseType);
			copy.m_totalQuantity = (int)SmartClone(m_totalQuantity);
			copy.m_distinctUsers = (int)SmartClone(m_distinctUsers);
			copy.m_peakConcurrentUsers = (int)SmartClone(m_peakConcurrentUsers);
		}

		/// <summary>
		/// Any non-RptLicenseUsage argument, null included, returns false before the cast below can
		/// fail.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptLicenseUsage))
			{
				return false;
			}

			RptLicenseUsage rhs = (RptLicenseUsage)other;

			// Fields are checked in declaration order, and the method returns at the first
			// difference.
			if (!Object.Equals(m_licenseGroupId, rhs.m_licenseGroupId)) { return false; }
			if (!Object.Equals(m_licenseGroupName, rhs.m_licenseGroupName)) { return false; }
			if (!Object.Equals(m_licenseId, rhs.m_licenseId)) { return false; }
			if (!Object.Equals(m_licenseDescription, rhs.m_licenseDescription)) { return false; }
			if (!Object.Equals(m_licenseType, rhs.m_licenseType)) { return false; }
			if (!Object.Equals(m_totalQuantity, rhs.m_totalQuantity)) { return false; }
			if (!Object.Equals(m_distinctUsers, rhs.m_distinctUsers)) { return false; }
			if (!Object.Equals(m_peakConcurrentUsers, rhs.m_peakConcurrentUsers)) { return false; }
			return true;
		}

		/// <summary>
		/// A row whose strings are all null still gets a stable hash, because each null adds 0
		/// instead of calling GetHashCode on null.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + m_licenseGroupId.GetHashCode();
				hash = hash * 31 + (m_licenseGroupName == null ? 0 : m_licenseGroupName.GetHashCode());
				hash = hash * 31 + m_licenseId.GetHashCode();
				hash = hash * 31 + (m_licenseDescription == null ? 0 : m_licenseDescription.GetHashCode());
				hash = hash * 31 + (m_licenseType == null ? 0 : m_licenseType.GetHashCode());
				hash = hash * 31 + m_totalQuantity.GetHashCode();
				hash = hash * 31 + m_distinctUsers.GetHashCode();
				hash = hash * 31 + m_peakConcurrentUsers.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_licenseGroupId;
		private string m_licenseGroupName;
		private int m_licenseId;
		private string m_licenseDescription;
		/// <summary>
		/// A free string. This class gives no list of allowed values, so any limit comes only from
		/// the constraint check.
		/// </summary>
		private string m_licenseType;
		private int m_totalQuantity;
		private int m_distinctUsers;
		private int m_peakConcurrentUsers;

		#endregion

		#region accessors

		public int licenseGroupId {
			get { return m_licenseGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_licenseGroupId", value); m_licenseGroupId = value; Modify(); }
		}

		public string licenseGroupName {
			get { return m_licenseGroupName; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_licenseGroupName", value); m_licenseGroupName = value; Modify(); }
		}

		public int licenseId {
			get { return m_licenseId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_licenseId", value); m_licenseId = value; Modify(); }
		}

		public string licenseDescription {
			get { return m_licenseDescription; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_licenseDescription", value); m_licenseDescription = value; Modify(); }
		}

		public string licenseType {
			get { return m_licenseType; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_licenseType", value); m_licenseType = value; Modify(); }
		}

		/// <summary>
		/// totalQuantity, distinctUsers and peakConcurrentUsers are set independently. Nothing in
		/// this class relates them to one another.
		/// </summary>
		public int totalQuantity {
			get { return m_totalQuantity; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_totalQuantity", value); m_totalQuantity = value; Modify(); }
		}

		public int distinctUsers {
			get { return m_distinctUsers; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_distinctUsers", value); m_distinctUsers = value; Modify(); }
		}

		public int peakConcurrentUsers {
			get { return m_peakConcurrentUsers; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptLicenseUsage), "m_peakConcurrentUsers", value); m_peakConcurrentUsers = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region named user compliancy report object

	/// <summary>
	/// Report row pairing a license group id and a username with a compliancy value held as a
	/// string. It has the fewest fields of the eight classes.
	/// </summary>
	[Serializable]
	public class RptNamedUserCompliancy : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Defaults are applied here, so a new row starts from them rather than from the bare zero
		/// and null the runtime gives.
		/// </summary>
		public RptNamedUserCompliancy() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone() {
			RptNamedUserCompliancy copy = new RptNamedUserCompliancy();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies the state and three fields directly, with no validation and no Modify call on the
		/// copy.
		/// </summary>
		public void Clone(RptNamedUserCompliancy copy) {
			copy.m_state = m_state;
			copy.m_licenseGroupId = (int)SmartClone(m_licenseGroupId);
			copy.m_username = (string)SmartClone(m_username);
			copy.m_compliancy = (string)SmartClone(m_compliancy);
		}

		/// <summary>
		/// Equality covers licenseGroupId, username and compliancy only, with m_state excluded.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptNamedUserCompliancy))
			{
				return false;
			}

			RptNamedUserCompliancy rhs = (RptNamedUserCompliancy)other;

			if (!Object.Equals(m_licenseGroupId, rhs.m_licenseGroupId)) { return false; }
			if (!Object.Equals(m_username, rhs.m_username)) { return false; }
			// Both compliancy values null counts as a match.
			if (!Object.Equals(m_compliancy, rhs.m_compliancy)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Worked example: licenseGroupId 2 with both strings null gives 17*31+2 = 529,
				// then 529*31+0 = 16399, then 16399*31+0 = 508369. The int's own hash is its
				// value, which is why 2 is added unchanged.
				int hash = 17;
				hash = hash * 31 + m_licenseGroupId.GetHashCode();
				hash = hash * 31 + (m_username == null ? 0 : m_username.GetHashCode());
				hash = hash * 31 + (m_compliancy == null ? 0 : m_compliancy.GetHashCode());
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_licenseGroupId;
		private string m_username;
		/// <summary>
		/// Kept as a string, so equality on it is an exact ordinal match.
		/// </summary>
		private string m_compliancy;

		#endregion

		#region accessors

		public int licenseGroupId {
			get { return m_licenseGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptNamedUserCompliancy), "m_licenseGroupId", value); m_licenseGroupId = value; Modify(); }
		}

		public string username {
			get { return m_username; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptNamedUserCompliancy), "m_username", value); m_username = value; Modify(); }
		}

		public string compliancy {
			get { return m_compliancy; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptNamedUserCompliancy), "m_compliancy", value); m_compliancy = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region system error report object

	/// <summary>
	/// Report row for one logged message: server and server-group ids, two DateTime values, message
	/// id and text, a byte severity id with its description, a module name and a host name.
	/// </summary>
	[Serializable]
	public class RptSystemError : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Defaults are applied before use, so the two DateTime fields start from whatever defaults
		/// apply rather than the bare DateTime default.
		/// </summary>
		public RptSystemError() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone() {
			RptSystemError copy = new RptSystemError();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies ten data fields plus the state directly into the target, with no validation on
		/// the target.
		/// </summary>
		public void Clone(RptSystemError copy) {
			copy.m_state = m_state;
			copy.m_serverId = (int)SmartClone(m_serverId);
			copy.m_serverGroupId = (int)SmartClone(m_serverGroupId);
			// DateTime is a value type, so its cast unboxes the SmartClone result the same way the
			// int casts do.
			copy.m_messageTime = (DateTime)SmartClone(m_messageTime);
			copy.m_messageDate = (DateTime)SmartClone(m_messageDate);
			copy.m_messageId = (int)SmartClone(m_messageId);
			copy.m_messageText = (string)SmartClone(m_messageText);
			// The field is a byte, so the cast must be (byte). Casting the boxed value to int
			// would throw InvalidCastException.
			copy.m_severityId = (byte)SmartClone(m_severityId);
			copy.m_severityDesc = (string)SmartClone(m_severityDesc);
			copy.m_dalladexModule = (string)SmartClone(m_dalladexModule);
			copy.m_serverHostname = (string)SmartClone(m_serverHostname);
		}

		/// <summary>
		/// Exact-type check, with state excluded, as in the other classes.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptSystemError))
			{
				return false;
			}

			RptSystemError rhs = (RptSystemError)other;

			if (!Object.Equals(m_serverId, rhs.m_serverId)) { return false; }
			if (!Object.Equals(m_serverGroupId, rhs.m_serverGroupId)) { return false; }
			// DateTime equality compares ticks only and ignores Kind, so a local and a UTC value
			// with equal ticks compare equal here.
			if (!Object.Equals(m_messageTime, rhs.m_messageTime)) { return false; }
			if (!Object.Equals(m_messageDate, rhs.m_messageDate)) { return false; }
			if (!Object.Equals(m_messageId, rhs.m_messageId)) { return false; }
			if (!Object.Equals(m_messageText, rhs.m_messageText)) { return false; }
			// Object.Equals on two boxed bytes compares their numeric values.
			if (!Object.Equals(m_severityId, rhs.m_severityId)) { return false; }
			if (!Object.Equals(m_severityDesc, rhs.m_severityDesc)) { return false; }
			if (!Object.Equals(m_dalladexModule, rhs.m_dalladexModule)) { return false; }
			if (!Object.Equals(m_serverHostname, rhs.m_serverHostname)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + m_serverId.GetHashCode();
				hash = hash * 31 + m_serverGroupId.GetHashCode();
				// DateTime's hash is built from its tick value, which matches the tick-based
				// equality above.
				hash = hash * 31 + m_messageTime.GetHashCode();
				hash = hash * 31 + m_messageDate.GetHashCode();
				hash = hash * 31 + m_messageId.GetHashCode();
				hash = hash * 31 + (m_messageText == null ? 0 : m_messageText.GetHashCode());
				hash = hash * 31 + m_severityId.GetHashCode();
				hash = hash * 31 + (m_severityDesc == null ? 0 : m_severityDesc.GetHashCode());
				hash = hash * 31 + (m_dalladexModule == null ? 0 : m_dalladexModule.GetHashCode());
				hash = hash * 31 + (m_serverHostname == null ? 0 : m_serverHostname.GetHashCode());
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_serverId;
		private int m_serverGroupId;
		/// <summary>
		/// messageTime and messageDate are both full DateTime values set independently. Nothing in
		/// this class keeps them consistent with each other.
		/// </summary>
		private DateTime m_messageTime;
		private DateTime m_messageDate;
		private int m_messageId;
		private string m_messageText;
		/// <summary>
		/// A byte, so the range is 0 to 255 before any constraint check applies.
		/// </summary>
		private byte m_severityId;
		private string m_severityDesc;
		private string m_dalladexModule;
		private string m_serverHostname;

		#endregion

		#region accessors

		public int serverId {
			get { return m_serverId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_serverId", value); m_serverId = value; Modify(); }
		}

		public int serverGroupId {
			get { return m_serverGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_serverGroupId", value); m_serverGroupId = value; Modify(); }
		}

		public DateTime messageTime {
			get { return m_messageTime; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_messageTime", value); m_messageTime = value; Modify(); }
		}

		public DateTime messageDate {
			get { return m_messageDate; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_messageDate", value); m_messageDate = value; Modify(); }
		}

		public int messageId {
			get { return m_messageId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_messageId", value); m_messageId = value; Modify(); }
		}

		public string messageText {
			get { return m_messageText; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_messageText", value); m_messageText = value; Modify(); }
		}

		public byte severityId {
			get { return m_severityId; }
			// The check receives the byte value passed to the setter.
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_severityId", value); m_severityId = value; Modify(); }
		}

		public string severityDesc {
			get { return m_severityDesc; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_severityDesc", value); m_severityDesc = value; Modify(); }
		}

		public string dalladexModule {
			get { return m_dalladexModule; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_dalladexModule", value); m_dalladexModule = value; Modify(); }
		}

		public string serverHostname {
			get { return m_serverHostname; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemError), "m_serverHostname", value); m_serverHostname = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region system day of week sessions report object

	/// <summary>
	/// Report row giving an average daily session count for one server, server group and day of
	/// week. All four fields are ints.
	/// </summary>
	[Serializable]
	public class RptSystemDayOfWeekSessions : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Defaults are applied at construction, so the fields start from them rather than the
		/// runtime's zero.
		/// </summary>
		public RptSystemDayOfWeekSessions() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone() {
			RptSystemDayOfWeekSessions copy = new RptSystemDayOfWeekSessions();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies the state and all four ints through SmartClone and an int cast.
		/// </summary>
		public void Clone(RptSystemDayOfWeekSessions copy) {
			copy.m_state = m_state;
			copy.m_serverId = (int)SmartClone(m_serverId);
			copy.m_serverGroupId = (int)SmartClone(m_serverGroupId);
			copy.m_dayOfWeek = (int)SmartClone(m_dayOfWeek);
			copy.m_averageDailySessions = (int)SmartClone(m_averageDailySessions);
		}

		/// <summary>
		/// The four ints are compared in declaration order, and m_state is excluded.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptSystemDayOfWeekSessions))
			{
				return false;
			}

			RptSystemDayOfWeekSessions rhs = (RptSystemDayOfWeekSessions)other;

			if (!Object.Equals(m_serverId, rhs.m_serverId)) { return false; }
			if (!Object.Equals(m_serverGroupId, rhs.m_serverGroupId)) { return false; }
			if (!Object.Equals(m_dayOfWeek, rhs.m_dayOfWeek)) { return false; }
			if (!Object.Equals(m_averageDailySessions, rhs.m_averageDailySessions)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Worked example: serverId 1, serverGroupId 0, dayOfWeek 3, average 0 gives
				// 17*31+1 = 528, 528*31+0 = 16368, 16368*31+3 = 507411, then 507411*31+0 =
				// 15729741.
				int hash = 17;
				hash = hash * 31 + m_serverId.GetHashCode();
				hash = hash * 31 + m_serverGroupId.GetHashCode();
				hash = hash * 31 + m_dayOfWeek.GetHashCode();
				hash = hash * 31 + m_averageDailySessions.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_serverId;
		private int m_serverGroupId;
		/// <summary>
		/// A plain int. This class imposes no day range or numbering, so any limit comes from the
		/// constraint check.
		/// </summary>
		private int m_dayOfWeek;
		/// <summary>
		/// An int, so any fraction in an average has to be dropped before the value is set.
		/// </summary>
		private int m_averageDailySessions;

		#endregion

		#region accessors

		public int serverId {
			get { return m_serverId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekSessions), "m_serverId", value); m_serverId = value; Modify(); }
		}

		public int serverGroupId {
			get { return m_serverGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekSessions), "m_serverGroupId", value); m_serverGroupId = value; Modify(); }
		}

		public int dayOfWeek {
			get { return m_dayOfWeek; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekSessions), "m_dayOfWeek", value); m_dayOfWeek = value; Modify(); }
		}

		public int averageDailySessions {
			get { return m_averageDailySessions; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekSessions), "m_averageDailySessions", value); m_averageDailySessions = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region system day of week users report object

	/// <summary>
	/// Same shape as RptSystemDayOfWeekSessions but holding an average daily user count. Instances
	/// of the two classes are never equal, because Equals requires the exact type.
	/// </summary>
	[Serializable]
	public class RptSystemDayOfWeekUsers : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		public RptSystemDayOfWeekUsers() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		/// <summary>
		/// Returns a fresh copy typed as object.
		/// </summary>
		public virtual object Clone() {
			RptSystemDayOfWeekUsers copy = new RptSystemDayOfWeekUsers();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies the state and four ints directly, skipping the setters.
		/// </summary>
		public void Clone(RptSystemDayOfWeekUsers copy) {
			copy.m_state = m_state;
			copy.m_serverId = (int)SmartClone(m_serverId);
			copy.m_serverGroupId = (int)SmartClone(m_serverGroupId);
			copy.m_dayOfWeek = (int)SmartClone(m_dayOfWeek);
			copy.m_averageDailyUsers = (int)SmartClone(m_averageDailyUsers);
		}

		/// <summary>
		/// Exact-type and field-by-field comparison, with m_state excluded.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptSystemDayOfWeekUsers))
			{
				return false;
			}

			RptSystemDayOfWeekUsers rhs = (RptSystemDayOfWeekUsers)other;

			if (!Object.Equals(m_serverId, rhs.m_serverId)) { return false; }
			if (!Object.Equals(m_serverGroupId, rhs.m_serverGroupId)) { return false; }
			if (!Object.Equals(m_dayOfWeek, rhs.m_dayOfWeek)) { return false; }
			if (!Object.Equals(m_averageDailyUsers, rhs.m_averageDailyUsers)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Same 17/31 mixing as the other classes, so a sessions row and a users row with
				// equal numbers hash alike even though Equals keeps them apart.
				int hash = 17;
				hash = hash * 31 + m_serverId.GetHashCode();
				hash = hash * 31 + m_serverGroupId.GetHashCode();
				hash = hash * 31 + m_dayOfWeek.GetHashCode();
				hash = hash * 31 + m_averageDailyUsers.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_serverId;
		private int m_serverGroupId;
		private int m_dayOfWeek;
		/// <summary>
		/// Stored as an int, so any fraction is gone by the time it is set.
		/// </summary>
		private int m_averageDailyUsers;

		#endregion

		#region accessors

		public int serverId {
			get { return m_serverId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekUsers), "m_serverId", value); m_serverId = value; Modify(); }
		}

		public int serverGroupId {
			get { return m_serverGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekUsers), "m_serverGroupId", value); m_serverGroupId = value; Modify(); }
		}

		public int dayOfWeek {
			get { return m_dayOfWeek; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekUsers), "m_dayOfWeek", value); m_dayOfWeek = value; Modify(); }
		}

		public int averageDailyUsers {
			get { return m_averageDailyUsers; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemDayOfWeekUsers), "m_averageDailyUsers", value); m_averageDailyUsers = value; Modify(); }
		}

		#endregion
	}

	#endregion

	#region system hour of day sessions report object

	/// <summary>
	/// Report row giving an average daily session count for one server, server group and hour of
	/// day. All four fields are ints.
	/// </summary>
	[Serializable]
	public class RptSystemHourOfDaySessions : BusinessObject, ICloneable
	{
		#region create, clone, equality and hash code

		/// <summary>
		/// Applies defaults before any property is used.
		/// </summary>
		public RptSystemHourOfDaySessions() {
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone() {
			RptSystemHourOfDaySessions copy = new RptSystemHourOfDaySessions();
			Clone(copy);
			return copy;
		}

		/// <summary>
		/// Copies the state and four ints directly, with no checks on the target.
		/// </summary>
		public void Clone(RptSystemHourOfDaySessions copy) {
			copy.m_state = m_state;
			copy.m_serverId = (int)SmartClone(m_serverId);
			copy.m_serverGroupId = (int)SmartClone(m_serverGroupId);
			copy.m_hourOfDay = (int)SmartClone(m_hourOfDay);
			copy.m_averageDailySessions = (int)SmartClone(m_averageDailySessions);
		}

		/// <summary>
		/// Exact-type check first, so comparing against the day-of-week row types returns false.
		/// </summary>
		public override bool Equals(Object other) {
			if (other == null || other.GetType() != typeof(RptSystemHourOfDaySessions))
			{
				return false;
			}

			RptSystemHourOfDaySessions rhs = (RptSystemHourOfDaySessions)other;

			if (!Object.Equals(m_serverId, rhs.m_serverId)) { return false; }
			if (!Object.Equals(m_serverGroupId, rhs.m_serverGroupId)) { return false; }
			if (!Object.Equals(m_hourOfDay, rhs.m_hourOfDay)) { return false; }
			if (!Object.Equals(m_averageDailySessions, rhs.m_averageDailySessions)) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Field order here is serverId, serverGroupId, hourOfDay, averageDailySessions,
				// and the hash depends on it.
				int hash = 17;
				hash = hash * 31 + m_serverId.GetHashCode();
				hash = hash * 31 + m_serverGroupId.GetHashCode();
				hash = hash * 31 + m_hourOfDay.GetHashCode();
				hash = hash * 31 + m_averageDailySessions.GetHashCode();
				return hash;
			}
		}

		#endregion

		#region fields

		private int m_serverId;
		private int m_serverGroupId;
		/// <summary>
		/// A plain int with no hour range enforced in this class, so any limit comes from the
		/// constraint check.
		/// </summary>
		private int m_hourOfDay;
		private int m_averageDailySessions;

		#endregion

		#region accessors

		public int serverId {
			get { return m_serverId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDaySessions), "m_serverId", value); m_serverId = value; Modify(); }
		}

		public int serverGroupId {
			get { return m_serverGroupId; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDaySessions), "m_serverGroupId", value); m_serverGroupId = value; Modify(); }
		}

		public int hourOfDay {
			get { return m_hourOfDay; }
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDaySessions), "m_hourOfDay", value); m_hourOfDay = value; Modify(); }
		}

		public int averageDailySessions {
			get { return m_averageDailySessions; }
			// As with every setter here, a value rejected by the check leaves the field and
			// modification state untouched.
			set { ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDaySessions), "m_averageDailySessions", value); m_averageDailySessions = value; Modify(); }
		}

		#endregion
	}

	#endregion
}
