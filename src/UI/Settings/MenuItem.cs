/*
 * Menu button with its image placed to the left of the text. The second constructor also
 * subscribes the given click handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings
{
	public class MenuItem : TabButton
	{
		#region Constructors

		public MenuItem(string text, Image image)
		{
			Image = image;
			ImageAlign = ContentAlignment.MiddleLeft;
			Text = text;
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		public MenuItem(string text, Image image, EventHandler click)
			: this(text, image)
		{
			Click += click;
		}

		#endregion Constructors
	}
}
