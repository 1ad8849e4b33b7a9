// Stand-in for the editor's driver base library (ComSystem.BaseClasses.EditDriver), written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
	/// <summary>
	/// A settings control as the editor holds it.
	/// </summary>
	public interface IDriverControl
	{
	}

	/// <summary>
	/// Base of the settings controls: finds child controls and exchanges them with the driver's settings.
	/// </summary>
	public class DriverControl : UserControl, IDriverControl
	{
		/// <summary>The driver's settings.</summary>
		protected DriverAPI m_api;
		/// <summary>What the last load showed, for GetSummary.</summary>
		List<string> m_Shown = new List<string>();

		/// <summary>The driver's settings.</summary>
		public DriverAPI DriverAPIs
		{
			get { return m_api; }
			set { m_api = value; }
		}

		/// <summary>The settings group this control edits.</summary>
		public string Group { get; set; }

		/// <summary>A child control by Name at any depth, or null.</summary>
		public Control ControlGet(string name)
		{
			Control[] found = Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		public void ControlShow(string name, bool bShow)
		{
			ControlGet(name).Visible = bShow;
		}

		public void ControlEnable(string name, bool bEnable)
		{
			ControlGet(name).Enabled = bEnable;
		}

		public virtual void ControlInitialize(string strGroup, UInt16 usModel, string strAddress)
		{
		}

		/// <summary>Saves the controls to the settings (bSave) or loads them; 0 on success.</summary>
		public virtual UInt32 DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>Loads the controls and returns the texts they show, joined with ", ".</summary>
		public string GetSummary()
		{
			m_Shown.Clear();
			DoDataExchange(false);
			return string.Join(", ", m_Shown.FindAll(s => s != "").ToArray());
		}

		/// <summary>Checks the radio when the setting equals value; saves value when it is checked.</summary>
		protected void DDX_Radio(bool bSave, string name, string key, string value)
		{
			RadioButton rd = (RadioButton)ControlGet(name);

			if (bSave)
			{
				if (rd.Checked)
					m_api[key] = value;
			}
			else if (value.Equals(m_api[key]))
			{
				rd.Checked = true;
				m_Shown.Add(rd.Text);
			}
		}

		/// <summary>Exchanges the combo's index with the setting's index in values.</summary>
		protected void DDX_Combo(bool bSave, string name, string key, string[] values)
		{
			ComboBox cb = (ComboBox)ControlGet(name);

			if (bSave)
			{
				if (cb.SelectedIndex >= 0)
					m_api[key] = values[cb.SelectedIndex];
				return;
			}
			int i = Array.IndexOf(values, m_api[key]);
			if (i >= 0)
				cb.SelectedIndex = i;
			m_Shown.Add(cb.Text);
		}

		/// <summary>Exchanges the control's Text with the setting.</summary>
		protected void DDX_Text(bool bSave, string name, string key)
		{
			Control c = ControlGet(name);

			if (bSave)
			{
				m_api[key] = c.Text;
				return;
			}
			if (c is NumericUpDown && m_api[key] != null)
				// Mono's NumericUpDown takes no new Text into its Value
				((NumericUpDown)c).Value = Convert.ToDecimal(m_api[key]);
			else if (m_api[key] != null)
				c.Text = (string)m_api[key];
			m_Shown.Add(c.Text);
		}
	}
}
