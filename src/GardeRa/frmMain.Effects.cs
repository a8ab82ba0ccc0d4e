using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GardeRa
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// An effect's size code (frmEffect.SelectEffectSize's) in squares, and the code of each
		// row of frmEffect's size list, whose rows run by distance.
		static readonly int[] effectSquares = { 1, 1, 2, 3, 4, 6, 8, 10, 12, 14, 16, 5, 7, 9, 11 };
		static readonly int[] effectSizeOfRow = { 0, 1, 2, 3, 4, 11, 5, 12, 6, 13, 7, 14, 8, 9, 10 };
		// The alpha of frmEffect's transparencies: solid, thick, medium, thin.
		static readonly int[] effectAlpha = { 255, 192, 128, 64 };

		/// <summary>
		/// Shows the effect's values in the dialog. The style goes first, as it rebuilds the
		/// direction list and clears the inner radius.
		/// </summary>
		private void FillEffectDialog(frmEffect p_dlg, CMapEffect p_effect)
		{
			p_dlg.lstStyle.SelectedIndex = p_effect.style;
			p_dlg.lstAngle.SelectedIndex = p_effect.angle;
			p_dlg.SelectEffectSize(p_effect.size);
			p_dlg.lstTransparency.SelectedIndex = p_effect.transparency;
			p_dlg.lstInnerRadius.SelectedIndex = p_effect.innerRadius;
			p_dlg.btnColor.BackColor = p_effect.color;
			p_dlg.chkVisible.Checked = p_effect.visible;
		}

		private void ReadEffectDialog(frmEffect p_dlg, CMapEffect p_effect)
		{
			p_effect.style = p_dlg.lstStyle.SelectedIndex;
			p_effect.angle = p_dlg.lstAngle.SelectedIndex;
			p_effect.size = effectSizeOfRow[p_dlg.lstSize.SelectedIndex];
			p_effect.transparency = p_dlg.lstTransparency.SelectedIndex;
			p_effect.innerRadius = p_dlg.lstInnerRadius.SelectedIndex;
			p_effect.color = p_dlg.btnColor.BackColor;
			p_effect.visible = p_dlg.chkVisible.Checked;
		}

		/// <summary>
		/// A new effect at the clicked point; the dialog opens on a medium red 20-foot circle.
		/// </summary>
		private unsafe void mnuPlaceEffect_Click(object sender, System.EventArgs e)
		{
			frmEffect dlg = new frmEffect();
			CMapEffect effect = new CMapEffect();

			effect.size = 4;
			effect.transparency = 2;
			effect.color = Color.Red;
			effect.visible = true;
			dlg.Text = "Place Effect";
			FillEffectDialog(dlg, effect);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ReadEffectDialog(dlg, effect);
				effect.id = ++CMapEffect.nextEffectID;
				effect.x = contextMapX;
				effect.y = contextMapY;
				mapInfo.effects.Add(effect);
				SendEffect(null, effect);
				TriggerMapRedraw(true);
			}
			dlg.Dispose();
		}

		private unsafe void mnuModifyEffect_Click(object sender, System.EventArgs e)
		{
			CMapEffect effect = mapInfo.FindEffect(contextEffectID);

			if (effect == null)
			{
				return;
			}
			frmEffect dlg = new frmEffect();
			dlg.Text = "Modify Effect";
			FillEffectDialog(dlg, effect);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ReadEffectDialog(dlg, effect);
				SendEffect(null, effect);
				TriggerMapRedraw(true);
			}
			dlg.Dispose();
		}

		private void mnuRemoveEffect_Click(object sender, System.EventArgs e)
		{
			CMapEffect effect = mapInfo.FindEffect(contextEffectID);

			if (effect != null && MessageBox.Show("Remove this area effect?", "Confirm Remove Effect", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				mapInfo.effects.Remove(effect);
				SendRemove(defMsgActions.eEffect, effect.id);
				TriggerMapRedraw(true);
			}
		}

		/// <summary>
		/// The effect's area on the picture, its size in squares of the grid: a circle of that
		/// radius around its place, less a hole of the inner radius; a quarter-circle cone from its
		/// place, straight (up, right, down, left) or angled (upper right and on round); a box of
		/// that width or a diamond of that radius centred on its place.
		/// </summary>
		private GraphicsPath EffectPath(CMapEffect p_effect)
		{
			float square = mapInfo.mapSize10f / 2 * mapZoom;
			float size = effectSquares[p_effect.size] * square;
			float inner = p_effect.innerRadius * square;
			float x = MapToPicX(p_effect.x);
			float y = MapToPicY(p_effect.y);
			GraphicsPath path = new GraphicsPath();

			switch (p_effect.style)
			{
				case 0:
					path.AddEllipse(x - size, y - size, 2 * size, 2 * size);
					if (inner > 0)
					{
						path.AddEllipse(x - inner, y - inner, 2 * inner, 2 * inner);
					}
					break;
				case 1:
				case 2:
					// Angles run clockwise from the right; a straight cone up spans 225 to 315.
					path.AddPie(x - size, y - size, 2 * size, 2 * size, 225 + 90 * p_effect.angle + (p_effect.style == 2 ? 45 : 0), 90);
					break;
				case 3:
					path.AddRectangle(new RectangleF(x - size / 2, y - size / 2, size, size));
					break;
				default:
					path.AddPolygon(new PointF[] { new PointF(x, y - size), new PointF(x + size, y), new PointF(x, y + size), new PointF(x - size, y) });
					break;
			}
			return path;
		}

		/// <summary>
		/// The topmost effect whose area holds the map point, or null.
		/// </summary>
		private CMapEffect FindEffectAt(int p_x, int p_y)
		{
			for (int i = mapInfo.effects.Count - 1; i >= 0; i--)
			{
				CMapEffect effect = (CMapEffect)mapInfo.effects[i];
				using (GraphicsPath path = EffectPath(effect))
				{
					if (path.IsVisible(MapToPicX(p_x), MapToPicY(p_y)))
					{
						return effect;
					}
				}
			}
			return null;
		}

		private void DrawEffects(Graphics p_g)
		{
			foreach (CMapEffect effect in mapInfo.effects)
			{
				using (GraphicsPath path = EffectPath(effect))
				using (Brush brush = new SolidBrush(Color.FromArgb(effectAlpha[effect.transparency], effect.color)))
				{
					p_g.FillPath(brush, path);
				}
			}
		}
	}
}
