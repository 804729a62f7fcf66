/*
 * Mutable value holding one message's time, bold flag, color and text, all as public fields.
 */
using System;
using System.Drawing;

namespace Exchanger.BO
{
	public struct MessageItem
	{
		public DateTime Time;
		public bool Bold;
		public Color Color;
		public string Text;

		public MessageItem(DateTime time, bool bold, Color color, string text)
		{
			this.Time = time;
			this.Bold = bold;
			this.Color = color;
			this.Text = text;
		}
	}
}
