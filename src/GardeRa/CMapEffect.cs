/*
 * Holds one map effect's position, look and visibility, and saves and loads it as key=value lines
 * closed by "effectEnd=".
 */
using System;
using System.Drawing;
using System.IO;

namespace GardeRa
{
	public class CMapEffect 
	{
		public int x;
		public int y;
		public int id;
		/// <summary>
		/// Shared by all effects; Read raises it to the largest id it has loaded.
		/// </summary>
		public static int nextEffectID;
		public string start;
		public string plot;
		public int angle;
		public Color color;
		public bool visible;
		public int size;
		public int style;
		public int transparency;
		public int attachedIconID;
		public int innerRadius;
		public bool highlighted;

		public CMapEffect()
		{
			this.highlighted    = false;
			this.attachedIconID = 0;
		}
		
		/// <summary>
		/// Shifts the effect by the given deltas.
		/// </summary>
		public void AdjustCoords(int p_X10, int p_Y10)
		{
			this.x += p_X10;
			this.y += p_Y10;
		}

		/// <summary>
		/// Writes the values frmEffect sets and the place, then "effectEnd=" last.
		/// </summary>
		public void Write(StreamWriter p_writer)
		{
			p_writer.WriteLine("effectID=" + this.id);
			p_writer.WriteLine("x=" + this.x);
			p_writer.WriteLine("y=" + this.y);
			p_writer.WriteLine("style=" + this.style);
			p_writer.WriteLine("angle=" + this.angle);
			p_writer.WriteLine("size=" + this.size);
			p_writer.WriteLine("transparency=" + this.transparency);
			p_writer.WriteLine("innerRadius=" + this.innerRadius);
			// Color goes out as one signed ARGB integer, which Read turns back with
			// Color.FromArgb.
			p_writer.WriteLine("color=" + this.color.ToArgb());
			// bool prints as "True" or "False", which is what Read compares against.
			p_writer.WriteLine("visible=" + this.visible);
			p_writer.WriteLine("effectEnd=");
		}

		/// <summary>
		/// Reads what Write wrote, up to "effectEnd="; nextEffectID is kept at or past the id.
		/// </summary>
		public void Read(StreamReader p_reader)
		{
			string line, key, value;

			// Stops at "effectEnd=" or at the end of the stream, so a truncated file leaves the
			// fields it did not reach unchanged.
			while ((line = p_reader.ReadLine()) != null && line != "effectEnd=")
			{
				// Splits at the first '='; "x=12" gives key "x" and value "12". A line without '='
				// makes Substring throw.
				key = line.Substring(0, line.IndexOf('='));
				value = line.Substring(key.Length + 1);
				// Unknown keys are skipped. start, plot, attachedIconID and highlighted are not
				// written, so they keep their constructor or default values after Read.
				switch (key)
				{
					case "effectID": this.id = Convert.ToInt32(value); break;
					case "x": this.x = Convert.ToInt32(value); break;
					case "y": this.y = Convert.ToInt32(value); break;
					case "style": this.style = Convert.ToInt32(value); break;
					case "angle": this.angle = Convert.ToInt32(value); break;
					case "size": this.size = Convert.ToInt32(value); break;
					case "transparency": this.transparency = Convert.ToInt32(value); break;
					case "innerRadius": this.innerRadius = Convert.ToInt32(value); break;
					case "color": this.color = Color.FromArgb(Convert.ToInt32(value)); break;
					case "visible": this.visible = value == "True"; break;
				}
			}
			nextEffectID = Math.Max(nextEffectID, this.id);
		}
	}
}
