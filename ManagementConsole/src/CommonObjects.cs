/*
 * Builds the tree and list nodes of a Microsoft Management Console snap-in: scope nodes for
 * account authorities, administrators and file type associations, result-row nodes for their
 * items, and helpers that merge one field's values across several selected items. A node finds its
 * ManagementSession by walking up its parents to the nearest NodeConnection. Scope nodes turn
 * session lists into rows through GetChildResultNodes and report changes through their Changed
 * event, with a type string of "Add", "Remove" or "Refresh". Result nodes pass deletes, renames
 * and property-page edits up to their parent scope node, which raises the event. Most handlers
 * catch exceptions and show them through MessageManager instead of rethrowing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
    #region Multiple-selection values
    /// <summary>
    /// Merges a boolean from several selected items. m_value starts at -2 (no value yet), holds 0
    /// or 1 while every added value agrees, and becomes -1 once two values differ.
    /// </summary>
    public class MultSelBoolean
    {
        public MultSelBoolean()
        {
        }

        public bool        isInitiallyMixed { get { return m_mixed; } }
        public ValueState  state
        {
            // Exposes the raw m_value as a ValueState. Setting it changes m_value but leaves
            // m_mixed alone, so isInitiallyMixed still describes only the values added through
            // AddInitialValue.
            get { return (ValueState)m_value; }
            set { m_value = (int)value; }
        }
        public bool  displayValue
        {
            // Any nonzero m_value reads as true, so a mixed (-1) or empty (-2) state also shows as
            // checked.
            get
            {
                if( m_value == 0 ) return false;
                return true;
            }
        }

        /// <summary>
        /// Traced example: adding true sets m_value to 1. Adding true again leaves it at 1. Adding
        /// false then sets it to -1 and m_mixed to true.
        /// </summary>
        public void  AddInitialValue( bool val )
        {
            // Once mixed, the state stays mixed however many values follow.
            if( m_value == -1 ) return;
            if( m_value == -2 )
                m_value = val ? 1 : 0;
            else if( (m_value == 0 && val != false) || (m_value == 1 && !val) )
            {
                m_value = -1;
                m_mixed = true;
            }
        }
        

        private bool m_mixed;
        private int  m_value = -2;
    }

    /// <summary>
    /// Merges an integer reference id across a selection, using the same -2 empty and -1 mixed
    /// markers as MultSelBoolean.
    /// </summary>
    public class MultSelRefID
    {
        public MultSelRefID()
        {
        }

        public bool  isInitiallyMixed { get { return m_mixed; } }
        public int   displayValue
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Example: adding 5, 5, then 7 leaves displayValue at -1 and isInitiallyMixed true. Adding
        /// 5 alone leaves displayValue at 5.
        /// </summary>
        public void  AddInitialValue( int val )
        {
            if( m_value == -1 ) return;
            if( m_value == -2 )
                m_value = val;
            else if( m_value != val )
            {
                m_value = -1;
                m_mixed = true;
            }
        }
        

        private bool m_mixed;
        private int  m_value = -2;
    }

    /// <summary>
    /// Merges a string across a selection. Null in m_value means no value has been added yet.
    /// </summary>
    public class MultSelString
    {
        public MultSelString()
        {
        }

        public bool     isInitiallyMixed { get { return m_mixed; } }
        public string   displayValue  { get { return m_value; } set { m_value = value; } }
        

        /// <summary>
        /// A null input counts as "", so null and an empty string agree. After a mismatch,
        /// displayValue keeps the first value: adding "a" then "b" gives "a" with isInitiallyMixed
        /// true.
        /// </summary>
        public void     AddInitialValue( string val )
        {
            if( val == null ) val = "";
            if( m_mixed ) return;
            if( m_value == null )
                m_value = val;
            else if( !m_value.Equals( val ) )
            {
                m_mixed = true;
            }
        }
        

        private bool    m_mixed;
        private string  m_value;
    }
    #endregion

    #region Exception subclasses
    /// <summary>
    /// Carries a message about a value that is already present. The parameterless form supplies a
    /// default text.
    /// </summary>
    public class DuplicateValueException : Exception
    {
        public DuplicateValueException( string msg ) : base( msg ) {}
        public DuplicateValueException() : base( "This value already exists." ) {}
    }
    #endregion

    /// <summary>
    /// Base for every scope node here. It locates the session, raises the Changed event that list
    /// views rebuild from, and provides overridable result rows.
    /// </summary>
    public class ScopeItemNode : ScopeNode 
    {
        public ScopeItemNode() : base( false ) {}
        public ScopeItemNode( bool hideExpand ) : base( hideExpand ) {}

        /// <summary>
        /// Walks up parents until it reaches a NodeConnection and returns that node's Session. A
        /// node whose Parent is null returns null.
        /// </summary>
        public virtual ManagementSession  Session {
            get
            {
                if( Parent == null ) return null;
                ScopeItemNode  n = this;
                while( (n as NodeConnection) == null ) n = n.Parent as ScopeItemNode;
                return n.Session;
            }
        }
        /// <summary>
        /// Recursive search for the nearest NodeConnection, starting with this node itself. The
        /// direct cast expects every ancestor up to that point to be a ScopeItemNode.
        /// </summary>
        public NodeConnection  SystemNode {
            get
            {
                if( this is NodeConnection ) return (NodeConnection)this;
                if( Parent == null ) return null;
                return ((ScopeItemNode)Parent).SystemNode;
            }
        }

        /// <summary>
        /// By default a scope node has no result rows. Subclasses override this to build one
        /// ResultItemNode per session entry.
        /// </summary>
        public virtual ResultItemNode[]  GetChildResultNodes()
        {
            return null;
        }

        /// <summary>
        /// Type holds the change kind used in this file ("Add", "Remove", "Refresh"). Data holds
        /// the added object, the removed node, or null.
        /// </summary>
        public class ChangedEventArgs : EventArgs 
        {
            public string    Type { get { return m_type; } set { m_type = value; } }
            public object    Data { get { return m_data; } set { m_data = value; } }

            private string  m_type = "";
            private object  m_data;
        }

        public delegate void  ChangedDelegate( object sender, ChangedEventArgs e );
        /// <summary>
        /// Add and remove lock on this node, so subscribing from several threads does not lose a
        /// handler in the += or -= read-modify-write.
        /// </summary>
        public event ChangedDelegate  Changed
        {
            add    { lock( this ) { changedDelegate += value;  } }
            remove { lock( this ) { changedDelegate -= value;  } }
        }

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed after the null check
        /// cannot turn the call into a null call. Handlers run synchronously on the caller's
        /// thread.
        /// </summary>
        public void  RaiseOnChange( string type, object data )
        {		
            ChangedDelegate  handler = changedDelegate;
         
            if( handler != null ) 
            {
                ChangedEventArgs args = new ChangedEventArgs();
                args.Type = type;
                args.Data = data;
                handler( this, args );
            }
        }

        private ChangedDelegate  changedDelegate;

        public ListViewBase      m_listView;
    }

    /// <summary>
    /// Scope node listing account authorities in a ViewDomainList result view, with no expand
    /// arrow.
    /// </summary>
    public class NodeAccountAuthorities : ScopeItemNode
    {
        public NodeAccountAuthorities() : base( true )
        {
            DisplayName = MCResourceManager.TheManager.GetString( "account_authorities" );
            SelectedImageIndex = (int)DallaDexImageIndex.AccountAuthority;
            ImageIndex = (int)DallaDexImageIndex.AccountAuthority;

            EnabledStandardVerbs = StandardVerbs.Properties;

            MmcListViewDescription  view = new MmcListViewDescription();
            view.DisplayName = DisplayName;
            view.ViewType = typeof(ViewDomainList);
            view.Options = MmcListViewOptions.ExcludeScopeNodes;
            ViewDescriptions.Add( view );
            ViewDescriptions.DefaultIndex = 0;
        }

        /// <summary>
        /// The domain table's keys are int ids. Ids of 0 or below are skipped unless
        /// ManagementSession.m_showTrustedDomains is set. A null or empty table gives null rather
        /// than an empty array, and so does any exception after it is shown.
        /// </summary>
        public override ResultItemNode[]  GetChildResultNodes()
        {
            try
            {
                Hashtable list = Session.GetDomainList( false );
                if( list == null || list.Count < 1 ) return null;


                ArrayList results = new ArrayList( list.Count );
                foreach( DictionaryEntry  de in list )
                {
                    int id = (int)de.Key;
                    // With the flag off, ids 3, 0 and -1 yield a single row for 3.
                    if( id > 0 || ManagementSession.m_showTrustedDomains )   // skip builtin
                        results.Add( new NodeAccountAuthority( this, id ) );
                }

                return (ResultItemNode[])results.ToArray(typeof(ResultItemNode));
            }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
            return null;
        }
        /// <summary>
        /// The true flag is passed here, against false in GetChildResultNodes, and the returned
        /// table is discarded. "Refresh" is raised even if that call failed, so subscribers rebuild
        /// from whatever the session holds.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status) 
        {
            try
            {
                Session.GetDomainList( true );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
            RaiseOnChange( "Refresh", null );
        
            base.OnRefresh( status );
        }
    }

    /// <summary>
    /// Base for list rows. It keeps the ScopeItemNode that created it and reaches the session
    /// through that node.
    /// </summary>
    public class ResultItemNode : ResultNode
    {
        public ResultItemNode( ScopeItemNode parent ) { mParentNode = parent;  }

        /// <summary>
        /// Hides ResultNode.ParentNode so callers get the typed scope node passed to the
        /// constructor.
        /// </summary>
        new public ScopeItemNode  ParentNode { get { return mParentNode; } }
        /// <summary>
        /// Each call appends the next column, so the order of calls sets the column order. Null
        /// becomes "" so later columns stay in their places.
        /// </summary>
        new public static void  AddSubItemDisplayName( Node node, string name )
        {
            if( name == null )
                node.SubItemDisplayNames.Add( "" );
            else
                node.SubItemDisplayNames.Add( name );
        }

        public virtual ManagementSession  Session {
            get
            {
                ScopeItemNode  n = ParentNode;
                if( n == null ) return null;
                return n.Session;
            }
        }

        public NodeConnection  SystemNode {
            get
            {
                ScopeItemNode  n = ParentNode;
                if( n == null ) return null;
                return n.SystemNode;
            }
        }

        protected virtual string  GetColumnData( int nCol )
        {
            return DisplayName;
        }
        /// <summary>
        /// Property-page changes reach the list by being re-raised on the parent scope node.
        /// </summary>
        protected virtual void  OnPropertyChange( object sender, ScopeItemNode.ChangedEventArgs e )
        {
            ParentNode.RaiseOnChange( e.Type, e.Data );
        }

        private ScopeItemNode  mParentNode;
    }

    /// <summary>
    /// One row per account authority. The constructor calls Session, so the parent must already sit
    /// under a NodeConnection when rows are built.
    /// </summary>
    public class NodeAccountAuthority : ResultItemNode
    {
        public NodeAccountAuthority( NodeAccountAuthorities parent, int domId ) : base( parent )
        {
            m_domId = domId;
            AccountAuthoritySummary  ds = Session.GetAccountAuthoritySummary( domId );
            DisplayName = ds.domainName;
            ImageIndex = (int)DallaDexImageIndex.AccountAuthority;
            // The second column is the localized text found under the summary's dataSourceType
            // key.
            AddSubItemDisplayName( this, MCResourceManager.TheManager.GetString( ds.dataSourceType ) );
        }

        /// <summary>
        /// Only authorities with a positive id offer property pages, matching the id filter in
        /// NodeAccountAuthorities.
        /// </summary>
        public bool  HaveProperties { get { return m_domId > 0; } }
        public void  OnAddPropertyPages( PropertyPageCollection propertyPageCollection )
        {
            // The data manager's Changed event is wired to OnPropertyChange, so saved edits make
            // the parent raise the same change.
            PropertyDataMgr  dmgr = new AccountAuthorities.DomainPropertyDataMgr( Session, m_domId );
            dmgr.Changed += new ScopeItemNode.ChangedDelegate( OnPropertyChange );

            propertyPageCollection.Add( new PropertyPageWrapper( dmgr, new AccountAuthorities.pgPropGeneral() ) );
        }

        private int         m_domId;
    }

  /// <summary>
  /// One row per administrator role assignment, shown by its groupRef.
  /// </summary>
  public class NodeAdministrator : ResultItemNode
    {
        public NodeAdministrator( NodeAdministrators parent, RoleAssignment role ) : base( parent )
        {
            m_role = role;
            DisplayName = role.groupRef;
        }

        /// <summary>
        /// The delete runs only if the user confirms. The parent then raises "Remove" with this
        /// node, so subscribers can drop the row without reloading.
        /// </summary>
        public void  OnDelete()
        {
            try
            {
                if( !MessageManager.ConfirmDelete( SnapIn.Console, "confirm_del_administrator" ) ) return;

                Session.DeleteAdministrator( m_role.id );

                NodeAdministrators  parent = ParentNode as NodeAdministrators;
                parent.RaiseOnChange( "Remove", this );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
        }
        protected RoleAssignment  m_role;
    }

    /// <summary>
    /// Scope node listing administrators, with an actions-pane item tagged "NewAdministrator".
    /// </summary>
    public class NodeAdministrators : ScopeItemNode
    {
        public NodeAdministrators() : base( true )
        {
            DisplayName = MCResourceManager.TheManager.GetString( "sg_admins" );
            ImageIndex = (int)DallaDexImageIndex.Administrators;
            SelectedImageIndex = (int)DallaDexImageIndex.Administrators;
            EnabledStandardVerbs = StandardVerbs.Properties;

      string text = MCResourceManager.TheManager.GetString("add_admin");
      string desc = MCResourceManager.TheManager.GetString("add_admin_description");
      ActionsPaneItems.Add(new SyncAction(text, desc, -1, "NewAdministrator"));

            MmcListViewDescription  view = new MmcListViewDescription();
            view.DisplayName = DisplayName;
            view.ViewType = typeof(ViewAdministratorList);
            view.Options = MmcListViewOptions.ExcludeScopeNodes;
            ViewDescriptions.Add( view );
            ViewDescriptions.DefaultIndex = 0;
        }

        /// <summary>
        /// Dispatches on the action's Tag string. Any tag other than "NewAdministrator" is ignored.
        /// </summary>
        protected override void OnSyncAction(SyncAction action, SyncStatus status)
        {
            switch( (string)action.Tag )
            {
                case "NewAdministrator":
                    NewAdministrator();
                    return;
            }
        }
        /// <summary>
        /// Shows the add-administrator wizard modally. On OK it raises "Add" with the wizard's new
        /// RoleAssignment as data, not with a node.
        /// </summary>
        protected void  NewAdministrator()
        {
            try
            {
                ManagementConsole.Wizard wizard = new Administrators.fmAddAdminWizard( Session );
                if( SnapIn.Console.ShowDialog( wizard ) == DialogResult.OK )
                {
                    Administrators.fmAddAdminWizard  dlg = (Administrators.fmAddAdminWizard)wizard;
                    RaiseOnChange( "Add", dlg.m_newRole );
                }
                wizard.Dispose();
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
        }

        protected override void OnRefresh(AsyncStatus status) 
        {
            try
            {
                Session.GetAdministratorList( true );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
            RaiseOnChange( "Refresh", null );
        
            base.OnRefresh( status );
        }

        /// <summary>
        /// The table's values are RoleAssignment objects. Unlike the other lists, this returns an
        /// empty array rather than null when the table is null or a call fails.
        /// </summary>
        public override ResultItemNode[]  GetChildResultNodes()
        {
            ArrayList  lst = new ArrayList();
            try
            {
                Hashtable list = Session.GetAdministratorList( false );
                if( list != null )
                {
                    RoleAssignment  role;
                    NodeAdministrator  node;
                    foreach( DictionaryEntry  de in list )
                    {
                        role = de.Value as RoleAssignment;
                        node = new NodeAdministrator( this, role );
                        lst.Add( node );
                    }
                }
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }

            // ToArray builds a NodeAdministrator[], which array covariance lets the code return as
            // ResultItemNode[].
            return (ResultItemNode[])lst.ToArray(typeof(NodeAdministrator));
        }
    }
    /// <summary>
    /// Base row for licenses. Its columns, in order, are license type, expiry date and enabled
    /// flag.
    /// </summary>
    public class NodeLicense : ResultItemNode
    {
        public NodeLicense( NodeLicenseGroup parent, LicenseSummary  lic ) : base( parent )
        {
            m_licSummary = lic;
            DisplayName = lic.description;
            AddSubItemDisplayName( this, lic.licType );
            {
                DateTime  dt = m_licSummary.expiryDate;
                // DateTime.MinValue stands for no expiry and shows as a blank cell, which keeps
                // the enabled flag in the third column.
                if( dt == DateTime.MinValue ) AddSubItemDisplayName( this, "" );
                else AddSubItemDisplayName( this, dt.ToShortDateString() );
            }
            AddSubItemDisplayName( this, lic.enabled.ToString() );
            // SetIcons is virtual and called from this constructor, so a subclass override runs
            // before the subclass constructor body.
            SetIcons( lic.enabled );
        }

        protected virtual void  SetIcons( bool enabled ) {}
        public virtual void  OnAddPropertyPages( PropertyPageCollection propertyPageCollection ) {}
        protected void  OnPropertyChange( object sender, ScopeItemNode.ChangedEventArgs e )
        {
            ParentNode.RaiseOnChange( e.Type, e.Data );
        }

        /// <summary>
        /// Loads the full license, changes its description and saves it. The cached summary and
        /// DisplayName change only after ModifyLicense returns without throwing.
        /// </summary>
        public void  OnRename( string newName )
        {
            // The rename is abandoned when IsBlankName returns true.
            if( ManagementSession.IsBlankName( newName ) ) return;
            try
            {
                License  lic = Session.GetLicense( m_licSummary.licId );
                if( lic != null )
                    lic.description = newName;
                Session.ModifyLicense( lic );
                m_licSummary.description = newName;
                DisplayName = newName;
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
        }
        /// <summary>
        /// The confirmation is asked outside the try. After the delete, the parent's menu items are
        /// updated before "Remove" is raised.
        /// </summary>
        public void  OnDelete()
        {
            if( !MessageManager.ConfirmDelete( SnapIn.Console, "confirm_del_license" ) ) return;
            try
            {
                Session.DeleteLicense( m_licSummary.licId );
                NodeLicenseGroup  parent = ParentNode as NodeLicenseGroup;
                parent.UpdateMenuItems();
                parent.RaiseOnChange( "Remove", this );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
        }

        protected LicenseSummary   m_licSummary;
    }

    /// <summary>
    /// License row that accepts only summaries whose licType is "CONCURRENT".
    /// </summary>
    public class NodeConcurrentLicense : NodeLicense
    {
        public NodeConcurrentLicense( NodeLicenseGroup parent, LicenseSummary  lic ) : base( parent, lic )
        {
            // The base constructor has already filled the columns and icons by the time this check
            // throws.
            if( lic.licType != "CONCURRENT" ) throw new Exception( "Invalid license data" );
        }

        protected override void  SetIcons( bool enabled )
        {
            if( enabled ) ImageIndex = (int)DallaDexImageIndex.LicenseConcurrent;
            else ImageIndex = (int)DallaDexImageIndex.LicenseConcurrentDisabled;
        }
        /// <summary>
        /// Loads the full license each time pages open. Exceptions here are not caught in this
        /// method.
        /// </summary>
        public override void  OnAddPropertyPages( PropertyPageCollection propertyPageCollection )
        {
            License  lic = Session.GetLicense( m_licSummary.licId );
            PropertyDataMgr  dmgr = new Licensing.LicensePropertyDataMgr( Session, lic );
            dmgr.Changed += new ScopeItemNode.ChangedDelegate( OnPropertyChange );

            propertyPageCollection.Add( new PropertyPageWrapper( dmgr, new Licensing.pgPropConcurrent() ) );
        }
    }

    /// <summary>
    /// One row per file-extension association, showing the extension and its file type name.
    /// </summary>
    public class NodeFileType : ResultItemNode
    {
        private FileAssociation  m_association;

        public NodeFileType( ScopeItemNode parent, FileAssociation fa ) : base( parent )
        {
            ImageIndex = (int)DallaDexImageIndex.FileType;
            m_association = fa;
            string  exstr = m_association.fileExtName;
            // An empty or null extension shows as "[none]".
            if( exstr == null || exstr.Length == 0 ) exstr = "[none]";
            DisplayName = exstr;
            AddSubItemDisplayName( this, fa.fileTypeName );
            UpdateIcons( true );
        }

        /// <summary>
        /// A non-negative index from GetIconIndex is used directly. Otherwise the Application icon
        /// is shown, and any result other than -2 also asks the session to load icons in the
        /// background for the parent node.
        /// </summary>
        public void  UpdateIcons( bool lookInCacheOnly )
        {
            int  i = ((ManagementSnapIn)SnapIn).GetIconIndex( m_association.iconPath, Session );
            if( i >= 0 )
            {
                ImageIndex = i;
                return;
            }
            ImageIndex = (int)DallaDexImageIndex.Application;
            if( i != -2 )
                Session.LoadIconsInBackground( ParentNode );
        }
        /// <summary>
        /// Both property pages share one data manager, so edits on either page report through the
        /// same Changed event.
        /// </summary>
        public void  OnAddPropertyPages( PropertyPageCollection propertyPageCollection )
        {
            FileType  ft = Session.GetFileType( m_association.fileTypeId );

            // An association with an id below 1 gets its id by matching its extension name in the
            // file type's list. The found id is stored back into m_association.
            if( m_association.fileExtId < 1 )
            {
                foreach( FileExtension fe in ft.fileExtensions )
                {
                    if( m_association.fileExtName == fe.name ) { m_association.fileExtId = fe.id; break; }
                }
            }

            FileTypes.FileAssociationPropertyWrap  wrap = new FileTypes.FileAssociationPropertyWrap( m_association.fileExtId, ft );
            PropertyDataMgr  dmgr = new FileTypes.FAPropteryDataMgr( Session, wrap );
            dmgr.Changed += new ScopeItemNode.ChangedDelegate( OnPropertyChange );

            propertyPageCollection.Add( new PropertyPageWrapper( dmgr, new FileTypes.pgGeneral() ) );
            propertyPageCollection.Add( new PropertyPageWrapper( dmgr, new FileTypes.paAdvanced() ) );
        }

        /// <summary>
        /// If the file type has at most one extension, the whole file type is deleted, with its own
        /// confirmation text. Otherwise only this extension is deleted.
        /// </summary>
        public void  OnDelete()
        {
            try
            {
                FileType  ft = Session.GetFileType( m_association.fileTypeId );
                if( ft.fileExtensions == null || ft.fileExtensions.Length <= 1 )
                {
                    if( !MessageManager.ConfirmDelete( SnapIn.Console, "confirm_del_filetype" ) ) return;
                    Session.DeleteFileType( ft.id );
                }
                else
                {
                    if( !MessageManager.ConfirmDelete( SnapIn.Console, "confirm_del_fileextension" ) ) return;
                    // An association added in this session has no id yet; it is found by name.
                    foreach( FileExtension fe in ft.fileExtensions )
                    {
                        if( m_association.fileExtId < 1 && m_association.fileExtName == fe.name ) m_association.fileExtId = fe.id;
                    }
                    Session.DeleteFileExtension( m_association.fileExtId );
                }
                ParentNode.RaiseOnChange( "Remove", this );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
        }
    }

    /// <summary>
    /// Scope node listing file type associations, with an actions-pane item tagged "NewFileType".
    /// </summary>
    public class NodeFileTypes : ScopeItemNode
    {
        public NodeFileTypes() : base( true )
        {
            DisplayName = "File Type Associations";
            ImageIndex = (int)DallaDexImageIndex.FTAContainer;
            SelectedImageIndex = (int)DallaDexImageIndex.FTAContainer;
            EnabledStandardVerbs = StandardVerbs.Properties;

            string  text = "New File Type Association...";
            string  desc = "Create a new File Type Association.";
            ActionsPaneItems.Add( new SyncAction( text, desc, -1, "NewFileType" ) );

            MmcListViewDescription  view = new MmcListViewDescription();
            view.DisplayName = DisplayName;
            view.ViewType = typeof(ViewFileTypeList);
            view.Options = MmcListViewOptions.ExcludeScopeNodes;
            ViewDescriptions.Add( view );
            ViewDescriptions.DefaultIndex = 0;
        }

        protected override void OnSyncAction(SyncAction action, SyncStatus status)
        {
            switch( (string)action.Tag )
            {
                case "NewFileType":
                    NewFileType();
                    return;
            }
        }

        /// <summary>
        /// Builds one NodeFileType per association. Like the account-authority list, it returns
        /// null on an empty list or an error.
        /// </summary>
        public override ResultItemNode[]  GetChildResultNodes()
        {
            try
            {
                ArrayList  list = Session.GetFileAssociationList( false );
                if( list == null || list.Count < 1 ) return null;

                NodeFileType[]  results = new NodeFileType[list.Count];
                int i = 0;
                foreach( FileAssociation fa in list )
                {
                    results[i++] = new NodeFileType( this, fa );
                }

                return results;
            }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
            return null;
        }

        public void  GetChildren( bool bRefresh )
        {
        }

        /// <summary>
        /// On OK, a FileAssociation is copied from the wizard's data and raised as "Add" wrapped in
        /// a new NodeFileType. Here the data is a ready node rather than a raw object.
        /// </summary>
        protected void NewFileType()
        {
            try
            {
                FileTypes.FileAssociationNewWrap  wrap = new FileTypes.FileAssociationNewWrap();
                ManagementConsole.Wizard wizard = new FileTypes.NewAssociationWizard( Session, wrap );
                if( SnapIn.Console.ShowDialog( wizard ) == DialogResult.OK )
                {
                    FileAssociation fa = new FileAssociation();
                    fa.fileExtName = wrap.name;
                    fa.fileExtId = wrap.id;
                    fa.iconPath = wrap.iconPath;
                    fa.fileTypeId = wrap.fileTypeId;
                    fa.fileTypeName = wrap.fileType.name;
                    RaiseOnChange( "Add", new NodeFileType( this, fa ) );
                }
            }
            catch( MCException exc ) { MessageManager.DisplayError( exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( new MCException(exc) ); }
        }

        /// <summary>
        /// Same refresh order as the other scope nodes: call the list with true, raise "Refresh",
        /// then run the base refresh.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status) 
        {
            try
            {
                Session.GetFileAssociationList( true );
            }
            catch( MCException exc ) { MessageManager.DisplayError( SnapIn.Console, exc ); }
            catch( Exception exc ) { MessageManager.DisplayError( SnapIn.Console, new MCException(exc) ); }
            RaiseOnChange( "Refresh", null );
        
            base.OnRefresh( status );
        }
    }
}
