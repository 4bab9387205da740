/*
 * Wraps an array of managed apps so that a multi-selection can be edited as one object. The
 * constructor gives unsaved apps temporary negative IDs. It then seeds the per-field holders
 * (description, enabled, license group, server group) and the assignment and shortcut collections
 * with each app's current values. The editing UI changes those holders, and UpdateAppProperties
 * writes them back into the same app objects: shortcuts first, then assignments, then the plain
 * fields that are not mixed. The advanced-shortcut collection exists only after
 * InitAdvancedShortcuts has run, and UpdateShortcutsFromAdvancedPage needs it.
 */
using System;
using System.Collections;

using DallaDex.Management.BusinessObjects;
using ManagementConsole;

namespace ManagementConsole.Applications.MultipleApps
{
	/// <summary>
	/// Summary description for ManagedAppSelection.
    /// </summary>
    ///
    ///  This was added to provide management for Group selection.  
    ///  This, again, provides a single operable object from the
    ///  management;s multi-selection ...  
	public class ApplicationSelection
	{
        /// <summary>
        /// The selected apps. The Update methods write their results straight into these objects
        /// rather than into new ones.
        /// </summary>
        private
            DallaDex.Management.BusinessObjects.ManagedApp[] m_apps;
        /// <summary>
        /// Non-deleted shortcuts grouped by the special-folder prefix that GetCSIDL extracts. Every
        /// shortcut outside a special folder falls under the empty-string key.
        /// </summary>
        private
            MultSelSubObjectCollection m_shortcuts;
        /// <summary>
        /// Non-deleted shortcuts grouped by their full publishTo path. Null until
        /// InitAdvancedShortcuts runs.
        /// </summary>
        private
            MultSelSubObjectCollection m_advancedShortcuts;
        /// <summary>
        /// Assignments of all selected apps grouped by groupRef, so one entry stands for the same
        /// group across several apps.
        /// </summary>
        private
            MultSelSubObjectCollection m_assignments;

        /// <summary>
        /// Start-menu subpath shared by the selected apps, upper-cased and without the start-menu
        /// prefix, or the literal &lt;mixed&gt; when the apps differ. InitShortcuts leaves it
        /// unchanged when no app has a start-menu shortcut.
        /// </summary>
        private 
            String m_startMenuPath;

        ///
        /// r/o public property
        ///
        public DallaDex.Management.BusinessObjects.ManagedApp[] apps {
            get { return m_apps; }
        }

        ///
        /// r/w public property
        ///
        public String startMenuPath {
            get { return m_startMenuPath; }
            set { m_startMenuPath = value; }
        }

        private 
            MultSelString m_description = new MultSelString();
        /// 
        /// r/o public property
        ///
        public MultSelString description {
            get { return m_description; }
        }


        private
            MultSelBoolean m_enabled = new MultSelBoolean();
        /// 
        /// r/o public property
        ///
        public MultSelBoolean enabled {
            get { return m_enabled; }
        }

        private
            MultSelRefID m_licenseGroupId = new MultSelRefID();
        /// 
        /// r/o public property
        ///
        public MultSelRefID licenseGroupId {
            get { return m_licenseGroupId; }
        }

        private
            MultSelRefID m_serverGroupId = new MultSelRefID ();
        /// 
        /// r/o public property
        ///
        public MultSelRefID serverGroupId {
            get { return m_serverGroupId; }
        }

        /// 
        /// r/o public property
        ///
        public MultSelSubObjectCollection shortcuts {
            get { return m_shortcuts; }
        }

        /// 
        /// r/o public property
        ///
        public MultSelSubObjectCollection advancedShortcuts
        {
            get { return m_advancedShortcuts; }
        }

        ///
        /// r/o public property
        ///
        public MultSelSubObjectCollection assignments {
            get { return m_assignments; }
        }


        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="apps"></param>
        public ApplicationSelection ( DallaDex.Management.BusinessObjects.ManagedApp[] apps )
		{
			// Store copy of each selection.
            m_apps =  apps;

            // Initialize multi-selection management for assignments & permissions.

            m_assignments = new MultSelSubObjectCollection (apps.Length);
            // Temporary IDs count down from -1: the first unsaved app gets -1, the next -2, and so
            // on. They cannot collide with each other or with the positive IDs that saved apps
            // keep.
            int negIndex = -1;

            foreach ( ManagedApp ma in apps )
            {
                /// outgoing multi-select objects are used, 
                /// previous to their being added to the management server.
                ///
                if (ma.appId <= 0)
                {
                    ma.appId = negIndex--;
                }

                // Each holder receives one value per app, in app order, and is read back later
                // through state, isInitiallyMixed or displayValue.
                m_description.AddInitialValue (ma.description);
                m_enabled.AddInitialValue (ma.enabled);

                m_licenseGroupId.AddInitialValue (ma.licensePoolId);
                m_serverGroupId.AddInitialValue (ma.serverGroupId);

                ApplicationAssignment[] assigmeents = ma.assignments;

                // A null assignment array is skipped and adds nothing to the collection.
                if ( assigmeents != null )
                {
                    foreach (DallaDex.Management.BusinessObjects.ApplicationAssignment assign in assigmeents)
                    {
                        m_assignments.AddInitialValue (assign.groupRef, assign);
                    }
                }
            }

            // Shortcut grouping runs last, after every app has its final ID, because InitShortcuts
            // stamps that ID onto each shortcut.
            InitShortcuts();
        }

        /// <summary>
        /// Rebuilds the shortcut groups from the apps' current shortcuts and derives the common
        /// start-menu path. Deleted shortcuts are left out. Each kept shortcut's appId is set to
        /// its owning app's ID, which matters for apps that have just been given a negative
        /// temporary ID.
        /// </summary>
        public void InitShortcuts ()
        {
            m_shortcuts = new MultSelSubObjectCollection (apps.Length);

            foreach (ManagedApp ma in apps)
            {
                if (ma.publishTos != null)
                {
                    foreach (PublishTo pt in ma.publishTos)
                    {
                        if (! pt.isDeleted ())
                        {
                            String csidl = GetCSIDL (pt.publishTo);
                            if (pt.appId != ma.appId)
                            {
                                pt.appId = ma.appId;
                            }
                            m_shortcuts.AddInitialValue (csidl, pt);
                        }
                    }
                }
            }

            String startMenuCSIDL = cntrlPublishTos.CSIDL_STARTMENU;

            // The first shortcut in the start-menu group is upper-cased and stripped of the
            // prefix; any other shortcut whose upper-cased path differs turns the result into
            // <mixed>. For example, <prefix>\Tools and <prefix>\tools agree and give \TOOLS, but
            // <prefix>\Tools and <prefix>\Games give <mixed>.
            if (m_shortcuts.ContainsKey (startMenuCSIDL))
            {
                MultSelSubObject sm = (MultSelSubObject)m_shortcuts [startMenuCSIDL];                    
                
                String firstVal = ((PublishTo)sm [0]).publishTo.ToUpper();
                m_startMenuPath = firstVal.Substring (startMenuCSIDL.Length);
                
                foreach (PublishTo pt in sm)
                {
                    if (! firstVal.Equals (pt.publishTo.ToUpper()) )
                    {
                        m_startMenuPath = "<mixed>";
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Groups non-deleted shortcuts by their exact path, so only identical paths across apps
        /// merge into one entry. Unlike InitShortcuts, it changes neither appId nor the start-menu
        /// path.
        /// </summary>
        public void InitAdvancedShortcuts ()
        {
            this.m_advancedShortcuts = new MultSelSubObjectCollection (m_apps.Length);

            foreach (ManagedApp ma in apps)
            {
                if (ma.publishTos != null)
                {
                    foreach (PublishTo pt in ma.publishTos)
                    {
                        if (!pt.isDeleted())
                        {
                            m_advancedShortcuts.AddInitialValue (pt.publishTo, pt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shortcuts and assignments are pushed into the apps before the plain fields. A mixed
        /// description or enabled flag keeps each app's own value. For the two group IDs, a
        /// displayValue of -1 plays that role, so each app keeps its own pool or server group.
        /// </summary>
        public void UpdateAppProperties()
        {
            UpdateShortcuts ();
            UpdateAccessPermissions ();

            foreach (ManagedApp ma in m_apps )
            {
                if (! m_description.isInitiallyMixed)
                {
                    ma.description = m_description.displayValue;
                }
                if (m_enabled.state != ValueState.Mixed)
                {
                    ma.enabled = m_enabled.displayValue;
                }
                if (m_licenseGroupId.displayValue != -1)
                {
                    ma.licensePoolId = m_licenseGroupId.displayValue;
                }
                if (m_serverGroupId.displayValue != -1)
                {
                    ma.serverGroupId = m_serverGroupId.displayValue;
                }
            }
        }

        /// <summary>
        /// Added assignments are cloned once per app and given that app's ID, so no single
        /// assignment object is shared between apps. Any exception from AddApplicationAssignment is
        /// swallowed, and that app keeps its existing list.
        /// </summary>
        public void UpdateAccessPermissions()
        {
            foreach (MultSelSubObject assign in m_assignments.Values)
            {
                if ( assign.isAdded )
                {
                    foreach ( ManagedApp ma in m_apps ) 
                    {
                        ApplicationAssignment assignment = (ApplicationAssignment)assign.displayValue;

                        // use a copy for each appId
                        ApplicationAssignment assignmentTmp = new ApplicationAssignment();
                        assignment.Clone(assignmentTmp);
                        try
                        {
                            assignmentTmp.appId = ma.appId ;
                            ma.AddApplicationAssignment(assignmentTmp);
                        }
                        catch (Exception ) // ignore duplicate assignment error!
                        {
                        }
                    }
                }
                else if ( assign.isModified )
                {
                    // A modified entry rewrites groupRef on every original assignment in its
                    // group, across all apps that had it.
                    ApplicationAssignment assignment = (ApplicationAssignment)assign.displayValue;
                    // update all 
                    foreach (ApplicationAssignment currAssign in assign)
                    {
                        currAssign.groupRef = assignment.groupRef;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the advanced page's edits and requires InitAdvancedShortcuts to have run first,
        /// because the collection is null otherwise. Added shortcuts are cloned per app. Modified
        /// ones have their path rewritten in every app that holds them.
        /// </summary>
        public void UpdateShortcutsFromAdvancedPage()
        {
            foreach (MultSelSubObject shortcut in m_advancedShortcuts.Values)
            {
                if ( shortcut.isAdded )
                {
                    foreach ( ManagedApp ma in m_apps ) 
                    {
                        PublishTo shortcutFromUIobj = (PublishTo)shortcut.displayValue;

                        // use a clone-copy for each appId
                        PublishTo shortcutForManApp = new PublishTo();
                        shortcutFromUIobj.Clone(shortcutForManApp);
                        try
                        {
                            shortcutForManApp.appId = ma.appId ;
                            // An unnamed shortcut takes its app's name, so the copies made for two
                            // apps named X and Y end up named X and Y.
                            if ( shortcutForManApp.name == null || shortcutForManApp.name.Length == 0 )
                            {
                                shortcutForManApp.name = ma.name;
                            }
                            ma.AddPublishTo(shortcutForManApp);
                        }
                        catch (Exception ) // ignore duplicate assignment error!
                        {
                        }
                    }
                }
                else if ( shortcut.isModified )
                {
                    PublishTo publishTo = (PublishTo)shortcut.displayValue;
                    // update all 
                    foreach (PublishTo currPublish in shortcut)
                    {
                        currPublish.publishTo = publishTo.publishTo;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the edited start-menu subpath back, then adds new shortcuts. The start-menu
        /// rewrite runs first so that an added start-menu shortcut is cloned below with its final
        /// path. The rewrite is skipped when the group was deleted or the path is &lt;mixed&gt;,
        /// leaving each app's own start-menu path as it was.
        /// </summary>
        public void UpdateShortcuts()
        {
            // update the Startmenu path
            MultSelSubObject startmenu = (MultSelSubObject)m_shortcuts [cntrlPublishTos.CSIDL_STARTMENU];
            if (startmenu != null && ! startmenu.isDeleted && 
                ! m_startMenuPath.Equals ("<mixed>"))
            {
                // A newly added group has only the UI's display object, so that object is updated
                // and then cloned per app in the loop below. An existing group has each app's
                // shortcut rewritten in place.
                if (startmenu.isAdded)
                {
                    PublishTo pt = (PublishTo) startmenu.displayValue;
                    pt.publishTo = cntrlPublishTos.CSIDL_STARTMENU + m_startMenuPath ;
                }
                else 
                {
                    foreach (PublishTo pt in startmenu)
                    {
                        pt.publishTo = cntrlPublishTos.CSIDL_STARTMENU + m_startMenuPath ;
                    }
                }
            }

            // update other shortcut changes.
            foreach (DictionaryEntry entry in m_shortcuts)
            {
                string csidl = (string) entry.Key;
                MultSelSubObject shortcut = (MultSelSubObject)entry.Value;

                // Only added entries are handled here; modified or deleted shortcut entries are
                // not touched by this loop.
                if ( shortcut.isAdded )
                {
                    foreach ( ManagedApp ma in m_apps ) 
                    {
                        PublishTo shortcutFromUIobj = (PublishTo)shortcut.displayValue;

                        // use a clone-copy for each appId
                        PublishTo shortcutForManApp = new PublishTo();
                        shortcutFromUIobj.Clone(shortcutForManApp);
                        try
                        {
                            shortcutForManApp.appId = ma.appId ;
                            if ( shortcutForManApp.name == null || shortcutForManApp.name.Length == 0 )
                            {
                                shortcutForManApp.name = ma.name;
                            }
                            ma.AddPublishTo(shortcutForManApp);
                        }
                        catch (Exception ) // ignore duplicate assignment error!
                        {
                        }
                    }
                }
            }
        }

        ///
        /// r/o public property
        ///
        public String name {
            // The name is built from the first app only, so an empty selection throws
            // IndexOutOfRangeException.
            get { return m_apps[0].name + ", ..." ; }
        }
        ///
        /// index-based data accessor operator
        ///
        public ManagedApp this [int index] {
            get { return m_apps [index] ; }
        }

        /// <summary>
        /// Return the CSIDL value of the shortcut.
        /// </summary>
        /// <param name="publishTo">Shortcut string</param>
        /// <returns>"" if it's a UNC, CSIDL if it's a special folder</returns>
        private String GetCSIDL(String publishTo)
        {
            // A path not starting with % gives the empty string. %ABC%\Tools gives %ABC%, because
            // the second % is at index 4. %%x gives the empty string, because the second % sits at
            // index 1 with nothing between the two.
            if ( ! publishTo.StartsWith("%") )
            {
                return "";
            }
            // Quick launch is matched as the whole string, ignoring case, before the general rule
            // is tried, and the constant's own casing is returned.
            if ( publishTo.ToUpper().Equals ( cntrlPublishTos.CSIDL_QUICKLAUNCH.ToUpper()) )
            {
                return cntrlPublishTos.CSIDL_QUICKLAUNCH;
            }
            int index = publishTo.IndexOf ( "%" , 1);
            if (index > 1)
            {
                return publishTo.Substring (0, index + 1);
            }
            return "";
        }
    }
}
