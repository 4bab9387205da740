namespace ManagementConsole
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.ManagementConsole;
	using Microsoft.ManagementConsole.Advanced;

	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// Summary description for PageControl.
	/// </summary>
	public class PageControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Label lblPageShortTitle;
		protected System.Windows.Forms.Label lblPageLongTitle;
		protected System.Windows.Forms.Label lblPageDescription;
		protected System.Windows.Forms.PictureBox lblPageImage;
		protected System.Windows.Forms.ErrorProvider mErrProvider;

		/// <summary>
		///  page control event handlers 
		/// </summary>
		public event EventHandler DirtyStateChanged;
		public event EventHandler ReadyStateChanged;

		/// <summary>
		///  tracking variables 
		/// </summary>
		protected Hashtable mCtrlFieldAssociations = new Hashtable(16);
		protected ArrayList mRequiredCtrols = new ArrayList(4);
		protected ArrayList mIgnoreCtrols = new ArrayList(4);
		protected bool mIsDirty = false;
		protected bool mIsReady = true;

		/// <summary>
		/// constructor
		/// </summary>
		public PageControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/*** main class APIs ** ********/

		/// <summary>
		/// Initializes the page, extract field values into form
		/// </summary>
		/// <param name="session"></param>
		/// <param name="busObject"></param>
		public virtual void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// The error provider is stored first because Validate and the enable/disable helpers
			// write per-field messages through it. Init must run after every AddAssociation call,
			// since only associated controls get loaded and hooked.
			mErrProvider = err_provider;
			foreach(DictionaryEntry de in mCtrlFieldAssociations)
			{
				Control ctrl = (Control)de.Key;
				PropertyInfo prop = (PropertyInfo)de.Value;
				// Each control is loaded separately. A failure while loading one control leaves it
				// unfilled and without a change handler, but the remaining controls are still
				// processed.
				InitControlAndRegisterHandler(session, busObject, ctrl, prop);
			}

			// refresh our ready status
			mIsReady = true;
			foreach(Control ctrl in mRequiredCtrols)
			{
				if (!mIgnoreCtrols.Contains(ctrl))
				{
					mIsReady = mIsReady && !IsNull(ctrl);
				}
			}
		}
		
		// returns optional values from combo box
		private bool OnlySelectFromDatasource(ComboBox ctrl)
		{
			if (ctrl.ValueMember.Length > 0 && ctrl.DataSource != null && ctrl.DisplayMember.Length > 0)
			{
				return true;
			}

			return false;
		}

		// initilization method.
		private void InitControlAndRegisterHandler(ManagementSession sess, object busobj, Control ctrl, PropertyInfo prop)
		{
			// Every exception in this method is swallowed. Examples are a null value cast to bool
			// or DateTime, or a number outside a NumericUpDown's Minimum/Maximum. In each case the
			// control keeps its designer value and its change handler is never registered.
			try
			{
				// There are two built-in control types, the rest are derived from ICustomControl
				if (ctrl is ctrlApplicationPicker)
				{
					((ctrlApplicationPicker)ctrl).Init(sess);
				}

				// This is a separate if, not an else. A ctrlApplicationPicker gets its session
				// Init and then still goes through the ICustomControl branch if it implements that
				// interface.
				if (ctrl is ICustomControl)
				{
					ICustomControl custom_ctrl = ctrl as ICustomControl;
					custom_ctrl.Init(sess, busobj);
					custom_ctrl.ValueChanged += new EventHandler(this.OnCtrlValueChanged);
				}
				else if (ctrl is TextBox)
				{
					TextBox tb = ctrl as TextBox;
					object fieldValue = prop.GetValue(busobj, null);
					tb.Text = (fieldValue==null ? "" : fieldValue.ToString());
					tb.TextChanged += new EventHandler(this.OnCtrlValueChanged);
				}
				else if (ctrl is CheckBox)
				{
					CheckBox cb = ctrl as CheckBox;
					cb.Checked = (bool)prop.GetValue(busobj, null);
					cb.CheckedChanged += new EventHandler(this.OnCtrlValueChanged); 	
				}
				else if (ctrl is RadioButton)
				{
					RadioButton rb = ctrl as RadioButton;
					rb.Checked = (bool)prop.GetValue(busobj, null);
					rb.CheckedChanged += new EventHandler(this.OnCtrlValueChanged); 
				}
				else if (ctrl is DateTimePicker)
				{
					DateTimePicker dtp = ctrl as DateTimePicker;
					DateTime val = (DateTime)prop.GetValue(busobj, null);
					// DateTime.MinValue stands for "no date". It maps to an unchecked picker, and
					// GetControlValue writes MinValue back when the box is cleared.
					if (val == DateTime.MinValue)
					{
						dtp.Checked = false;
					}
					else
					{
						dtp.Checked = true;
						dtp.Value = val;
					}
					
					dtp.ValueChanged += new EventHandler(this.OnCtrlValueChanged);
				}
				else if (ctrl is ComboBox)
				{
					// in the case of a true select from list, we instead get the
					// control to bind the index_value to the field.
					ComboBox cbox = ctrl as ComboBox;
					// In this mode the field holds the SelectedValue (the ValueMember), not the
					// displayed text. Only a committed user selection counts as a change, so
					// programmatic selection does not mark the page dirty.
					if (OnlySelectFromDatasource(cbox))
					{
						object index_value = prop.GetValue(busobj, null);
						if (index_value != null)
						{
							cbox.SelectedValue = index_value;
						}
						cbox.SelectionChangeCommitted += new EventHandler(this.OnCtrlValueChanged);
					}
					else
					{
						string cbox_val = (string)prop.GetValue(busobj, null);
						if (cbox_val == null)
						{
							cbox_val = "";
						}
						cbox.Text = cbox_val;
						cbox.TextChanged += new EventHandler(this.OnCtrlValueChanged);
					}
				}
				else if (ctrl is ListControl)
				{
					ListControl listc = ctrl as ListControl;
					object val = prop.GetValue(busobj, null);
					if (val != null)
					{
						listc.SelectedValue = val;
					}
					listc.SelectedValueChanged += new EventHandler(this.OnCtrlValueChanged);
				}
				else if (ctrl is ListView)
				{
					// for a list view, we don't do anything here, but register a callback
					// to indicate that form is ready to be saved.

					ListView lview = ctrl as ListView;
					// The value is read only so that a failing getter is caught here, before the
					// handler is registered.
					prop.GetValue(busobj, null);
					lview.SelectedIndexChanged += new EventHandler(this.OnCtrlValueChanged);
				}
				else if (ctrl is Label)
				{
					// very special case; labels are read-only, and have no callbacks. right
					// now the only place that uses it is in options page to show version info
					// about server.

					Label lbl = ctrl as Label;
					object val = prop.GetValue(busobj, null);
					// A null value throws here and is swallowed, so the label keeps its designer
					// text.
					lbl.Text = val.ToString();
				}
				else if (ctrl is NumericUpDown)
				{
					NumericUpDown up_down = ctrl as NumericUpDown;
					up_down.Value = Convert.ToDecimal(prop.GetValue(busobj, null).ToString());
					up_down.ValueChanged += new EventHandler(this.OnCtrlValueChanged);
					// TextChanged is hooked as well so that typing marks the page dirty before the
					// edit is committed to Value.
					up_down.TextChanged += new EventHandler(this.OnCtrlValueChanged);
				}
			}
			catch (Exception)
			{
			}
		}

		// saving routine - copies the control's value into the business object.
		private void GetControlValue(Control ctrl, PropertyInfo prop, object busObj)
		{
			// There are two built-in control types, the rest are derived from ICustomControl
			if (ctrl is ICustomControl)
			{
				ICustomControl custom_ctrl = ctrl as ICustomControl;
				// Custom controls write to the business object themselves inside Validate. Their
				// exceptions surface through the caller's catch.
				custom_ctrl.Validate();
				return;
			}		
			else if (ctrl is TextBox)
			{
				TextBox tb = ctrl as TextBox;

				if (prop.PropertyType.Equals(typeof(string)))
				{
					prop.SetValue(busObj, tb.Text, null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(int)))
				{
					// Parse failures such as empty text, non-numeric text or overflow (for example
					// "40000" into a short) propagate to Validate and become the field's error
					// message. A property type not listed here is silently left unwritten.
					int val = int.Parse(tb.Text);
					prop.SetValue(busObj, val, null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(short)))
				{
					short val = short.Parse(tb.Text);
					prop.SetValue(busObj, val, null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(sbyte)))
				{
					sbyte val = sbyte.Parse(tb.Text);
					prop.SetValue(busObj, val, null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(bool)))
				{
					bool val = bool.Parse(tb.Text);				
					prop.SetValue(busObj, val, null);
					return;
				}
			}
			else if (ctrl is CheckBox)
			{
				CheckBox cb = ctrl as CheckBox;
				prop.SetValue(busObj, cb.Checked, null);
				return;
			}
			else if (ctrl is RadioButton)
			{
				RadioButton rb = ctrl as RadioButton;
				prop.SetValue(busObj, rb.Checked, null);
				return;
			}
			else if (ctrl is DateTimePicker)
			{
				DateTimePicker dtp = ctrl as DateTimePicker;
				if (dtp.Checked) 
				{
					prop.SetValue(busObj, dtp.Value, null);	
				}
				else
				{
					prop.SetValue(busObj, DateTime.MinValue, null);	
				}

				return;
			}
			else if (ctrl is ComboBox && !OnlySelectFromDatasource(ctrl as ComboBox))		// combobox can have two cases, "select from list" and "select or type".
			{
				ComboBox cbox = ctrl as ComboBox;
				prop.SetValue(busObj, cbox.Text, null);
				return;
			}
			else if (ctrl is ListControl)
			{
				ListControl listc = ctrl as ListControl;
				prop.SetValue(busObj, listc.SelectedValue, null);
				return;
			}
			else if (ctrl is NumericUpDown)
			{
				NumericUpDown up_down = ctrl as NumericUpDown;
				// Mono can leave typed digits out of Value (its edit flag misses the first keystroke
				// after Value was set in code), so the number shown is taken.
				up_down.Value = decimal.Parse(up_down.Text);
				if (prop.PropertyType.Equals(typeof(byte)))
				{
					// Convert rounds to the nearest even number, so 2.5 becomes 2. Values above
					// 255 throw OverflowException, which is reported as the field error.
					prop.SetValue(busObj, Convert.ToByte(up_down.Value), null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(int)))
				{
					prop.SetValue(busObj, Convert.ToInt32(up_down.Value), null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(short)))
				{
					prop.SetValue(busObj, Convert.ToInt16(up_down.Value), null);
					return;
				}
				else if (prop.PropertyType.Equals(typeof(decimal)))
				{
					prop.SetValue(busObj, up_down.Value, null);
					return;
				}
			}
		}

		/// <summary>
		/// Used to copy the values from the control into our business object
		/// </summary>
		public virtual bool Validate(object busObj)
		{
			bool ret = true;
			// iterate through each association in the hash table, and map values to business
			// object.
			foreach(DictionaryEntry de in mCtrlFieldAssociations)
			{
				Control ctrl = de.Key as System.Windows.Forms.Control;
				PropertyInfo prop = de.Value as PropertyInfo;

				if (mIgnoreCtrols.Contains(ctrl))
				{
					// Any stale message is cleared so that disabled fields never show an error.
					mErrProvider.SetError(ctrl, "");
					continue;
				}

				try
				{
					GetControlValue(ctrl, prop, busObj);
					mErrProvider.SetError(ctrl, "");
				}
				catch (TargetInvocationException tie)
				{
					// PropertyInfo.SetValue wraps exceptions thrown by a property setter.
					// Unwrapping shows the setter's own message instead of the reflection wrapper
					// text.
					Exception e = tie.InnerException;
					mErrProvider.SetError(ctrl, e.Message);

					ret = false;
				}
				catch (Exception e)
				{
					mErrProvider.SetError(ctrl, e.Message);
					ret = false;
				}
			}
			
			return ret;
		}

		/// <summary>
		/// returns a short title for the page (used in wizard)
		/// </summary>
		/// <returns></returns>
		public virtual string GetShortTitle()
		{
			return lblPageShortTitle.Text;
		}

		/// <summary>
		/// returns a long title for the page (used in wizard)
		/// </summary>
		/// <returns></returns>
		public virtual string GetLongTitle()
		{
			return lblPageLongTitle.Text;
		}

		/// <summary>
		/// one-liner description of the page (used in wizard)
		/// </summary>
		/// <returns></returns>
		public virtual string GetPageDescription()
		{
			return lblPageDescription.Text;
		}

		/// <summary>
		/// returns an image for the page (used in wizard)
		/// </summary>
		/// <returns></returns>
		public virtual Image GetPageImage()
		{
			return lblPageImage.Image;
		}

		
		/*** helper APIs ** ********/

		protected void FireDirtyStateChangedEvent()
		{
			if (DirtyStateChanged != null)
			{
				DirtyStateChanged(this, EventArgs.Empty);
			}
		}
		
		protected void FireReadyStateChangedEvent()
		{
			if (ReadyStateChanged != null)
			{
				ReadyStateChanged(this, EventArgs.Empty);
			}
		}

		// state propertites.
		public bool IsDirty 
		{
			get
			{
				return mIsDirty;
			}
			set
			{
				// The setter exists so the host can clear the flag after a save. No event is
				// raised.
				mIsDirty = value;
			}
		}

		public bool IsReady
		{
			get
			{
				return mIsReady;
			}
		}

		// this method has to be hooked up to ctrl's callback.
		protected void OnCtrlValueChanged(Object sender, EventArgs e)
		{
			if (mIgnoreCtrols.Contains(sender))
			{
				return; // ignore this control
			}

			// Changes from ignored controls never dirty the page. Any other change does, even if
			// the user restores the original value.
			mIsDirty = true;	// somebody just changed the form, so now it's ready for writing.

			FireDirtyStateChangedEvent();

			// Only required controls can change readiness, so other edits skip the rescan.
			if (mRequiredCtrols.Contains(sender))
			{
				RefreshReadyState();
			}
		}

		private void RefreshReadyState()
		{
			// did we change the status?
			bool old_ready_state = mIsReady;

			// find whether or not our ready state changed.
			bool ready=true;
			foreach(Control ctrl in mRequiredCtrols)
			{
				if (!mIgnoreCtrols.Contains(ctrl))
				{
					ready = ready && !IsNull(ctrl);
				}
			}

			// if our state did change, mark it and send a notice
			if (old_ready_state != ready)
			{
				mIsReady =ready;
				FireReadyStateChangedEvent();
			}
		}

		// find't it null?
		private bool IsNull(Control ctrl)
		{
			if (ctrl is ICustomControl)
			{
				ICustomControl custom_ctrl = ctrl as ICustomControl;
				return custom_ctrl.IsNull();
			}

			// There are two built-in control types, the rest are derived from ICustomControl
			if (ctrl is TextBox)
			{
				TextBox tb = ctrl as TextBox;

				// Whitespace-only text counts as empty for text boxes. The combo check below does
				// not trim, so "  " counts as filled there.
				return (tb.Text == null || tb.Text.Trim().Length == 0);
			}
			else if (ctrl is CheckBox)
			{
				return false;
			}
			else if (ctrl is RadioButton)
			{
				return false;
			}
			else if (ctrl is DateTimePicker)
			{
				DateTimePicker dtp = ctrl as DateTimePicker;

				// An unchecked picker is treated as empty, matching the MinValue convention.
				return !dtp.Checked;
			}
			else if (ctrl is ComboBox && !OnlySelectFromDatasource(ctrl as ComboBox))		// combobox can have two cases, "select from list" and "select or type".
			{
				ComboBox cbox = ctrl as ComboBox;
				return (cbox.Text == null || cbox.Text.Length == 0);
			}
			else if (ctrl is ListControl)
			{
				ListControl listc = ctrl as ListControl;
				// A select-from-list combo reaches this check, so it is empty when nothing is
				// selected.
				return listc.SelectedIndex == -1;
			}
			else if (ctrl is NumericUpDown)
			{
				NumericUpDown up_down = ctrl as NumericUpDown;
				// Only a negative value counts as empty. Zero is a filled value.
				return up_down.Value < 0;
			}

			// Check boxes, radio buttons and unlisted control types can never block readiness.
			return false;
		}

		/// <summary>
		/// Each control may be associated only once, because Hashtable.Add throws on a duplicate
		/// key. The attributes are read from a backing field named "m_" plus the property name,
		/// searched on hostingType and then on its direct base type only.
		/// </summary>
		protected void AddAssociation(Control ctrl, Type hostingType, string fieldName)
		{
			// okay, store the association
			PropertyInfo pi = hostingType.GetProperty(fieldName);
			mCtrlFieldAssociations.Add(ctrl, pi);

			// now look for the attributes and hook it up if we find it
			FieldInfo target_field = hostingType.GetField("m_" + fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (target_field == null)
			{
				// maybe it's in the parent class?
				target_field = hostingType.BaseType.GetField("m_" + fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}

			Common.Constraints.RequiredConstraintAttribute required_attrib = (Common.Constraints.RequiredConstraintAttribute)Attribute.GetCustomAttribute(target_field, typeof(Common.Constraints.RequiredConstraintAttribute));
			if (required_attrib != null)
			{
				// Controls marked required feed IsReady through IsNull.
				mRequiredCtrols.Add(ctrl);
			}

			if (ctrl is TextBox)
			{
				Common.Constraints.StringMaxLengthConstraintAttribute maxlen_attrib = (Common.Constraints.StringMaxLengthConstraintAttribute)Attribute.GetCustomAttribute(target_field, typeof(Common.Constraints.StringMaxLengthConstraintAttribute));
				if (maxlen_attrib != null)
				{
					(ctrl as TextBox).MaxLength = maxlen_attrib.maxLength;
				}
			}
		}

		protected void DisableAssociation(Control ctrl)
		{
			// do not do a callback for this control anymore.
			if (!mIgnoreCtrols.Contains(ctrl))
			{
				mIgnoreCtrols.Add(ctrl);
			}

			// Disabling a required control can make the page ready, because ignored controls are
			// skipped in the ready scan. Enabling one can make it not ready.
			if (mRequiredCtrols.Contains(ctrl))
			{
				RefreshReadyState();
			}
		}

		protected void EnableAssociation(Control ctrl)
		{
			// make sure we're not ignoring this control
			if (mIgnoreCtrols.Contains(ctrl))
			{
				mIgnoreCtrols.Remove(ctrl);
			}

			if (mRequiredCtrols.Contains(ctrl))
			{
				RefreshReadyState();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageControl));
			this.lblPageShortTitle = new System.Windows.Forms.Label();
			this.lblPageLongTitle = new System.Windows.Forms.Label();
			this.lblPageDescription = new System.Windows.Forms.Label();
			this.lblPageImage = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(16, 16);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Size = new System.Drawing.Size(104, 16);
			this.lblPageShortTitle.TabIndex = 0;
			this.lblPageShortTitle.Text = "Short Title Here";
			this.lblPageShortTitle.Visible = false;
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(16, 40);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Size = new System.Drawing.Size(128, 16);
			this.lblPageLongTitle.TabIndex = 1;
			this.lblPageLongTitle.Text = "Long Title Here";
			this.lblPageLongTitle.Visible = false;
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = new System.Drawing.Point(8, 72);
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Size = new System.Drawing.Size(136, 24);
			this.lblPageDescription.TabIndex = 2;
			this.lblPageDescription.Text = "Page Description Here";
			this.lblPageDescription.Visible = false;
			// 
			// lblPageImage
			// 
			this.lblPageImage.Image = ((System.Drawing.Image)(resources.GetObject("lblPageImage.Image")));
			this.lblPageImage.Location = new System.Drawing.Point(24, 104);
			this.lblPageImage.Name = "lblPageImage";
			this.lblPageImage.Size = new System.Drawing.Size(48, 40);
			this.lblPageImage.TabIndex = 3;
			this.lblPageImage.TabStop = false;
			this.lblPageImage.Visible = false;
			// 
			// PageControl
			// 
			this.Controls.Add(this.lblPageImage);
			this.Controls.Add(this.lblPageDescription);
			this.Controls.Add(this.lblPageLongTitle);
			this.Controls.Add(this.lblPageShortTitle);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "PageControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
