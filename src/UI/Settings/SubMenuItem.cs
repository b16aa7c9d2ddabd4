/*
 * Menu button 24 pixels high, indented 36 pixels and hidden at first. MenuItem links it to its
 * owner, and ExpandableMenuItem matches that link to show or hide it.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings
{
	public class SubMenuItem : TabButton
	{
		#region Constructors

		public SubMenuItem(string text, EventHandler click, TabButton menuItem)
		{
			Click += click;
			Height = 24;
			MenuItem = menuItem;
			Padding = new Padding(36, Padding.Top, Padding.Right, Padding.Bottom);
			Text = text;
			Visible = false;
		}

		#endregion Constructors

		#region Properties

		public TabButton MenuItem { get; set; }

		#endregion Properties
	}
}
