/*
 * Draws a notice strip itself, with an orange warning icon, wrapped text and an optional close
 * button. A change of text, font or size recomputes the control's height from the measured text.
 * Each paint lays out the icon, the text and the close box from the current client size. The close
 * box's rectangle is stored at paint time, and the mouse handlers reuse it for hover feedback and
 * for raising Closed on a click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace JalveVel.Controls
{
	public class CustomNotePanel : System.Windows.Forms.Control
	{
		/// <summary>
		/// Built once by LoadIcon and owned by this control, which releases it in Dispose; it stays
		/// null if drawing it failed.
		/// </summary>
		private Image icon;
		private const int IconSize = 24;
		private const int PanelPadding = 8;
		private const int IconPadding = 4;
		private const int CloseButtonSize = 16;
		private const int CloseButtonMargin = 6;
		private bool showCloseButton;
		private bool closeButtonHovered;
		/// <summary>
		/// Set only while painting with the close button shown; until then it is empty, so hover
		/// and click tests miss.
		/// </summary>
		private Rectangle closeButtonRect;
		private string text = string.Empty;

		public CustomNotePanel()
		{
		    // UserPaint with AllPaintingInWmPaint skips the default background erase, which is why
		    // OnPaint fills the background itself; double buffering avoids flicker on hover
		    // redraws.
		    SetStyle(
		        ControlStyles.OptimizedDoubleBuffer |
		        ControlStyles.AllPaintingInWmPaint |
		        ControlStyles.UserPaint |
		        ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			Font = new Font("Segoe UI", 9.0F, FontStyle.Regular);
			BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			TabStop = false;
			
			LoadIcon();
		}
		
		private void LoadIcon()
		{
			try
			{
				Bitmap bmp = new Bitmap(IconSize, IconSize);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.Transparent);
					
					// Orange circle
					using (Brush orangeBrush = new SolidBrush(Color.FromArgb(255, 128, 0)))
					{
						g.FillEllipse(orangeBrush, 0, 0, 23, 23);
					}
					
					// White exclamation mark
					using (Brush whiteBrush = new SolidBrush(Color.White))
					using (Font boldFont = new Font("Arial", 14, FontStyle.Bold))
					{
						StringFormat sf = new StringFormat 
						{ 
							Alignment = StringAlignment.Center, 
							LineAlignment = StringAlignment.Center 
						};
						g.DrawString("!", boldFont, whiteBrush, new RectangleF(0, -1, IconSize, IconSize), sf);
					}
				}
				icon = bmp;
			}
			catch
			{
				icon = null;
			}
		}
		
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get => text;
		    set
			{
				if (text != value)
				{
					// A null value is stored as empty, so the measuring and drawing code never
					// sees null text.
					text = value ?? string.Empty;
					AdjustHeight();
					Invalidate();
				}
			}
		}
		
		// Backward compatibility - DevExpress panels typically use BorderStyle
		[DefaultValue(typeof(DevExpress.XtraEditors.Controls.BorderStyles), "Simple")]
	    public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether the close button is visible")]
		public bool ShowCloseButton
		{
			get => showCloseButton;
		    set
			{
				if (showCloseButton != value)
				{
					showCloseButton = value;
					Invalidate();
				}
			}
		}
		
		[Category("Action")]
		[Description("Occurs when the user clicks the close button")]
		public event EventHandler Closed;
		
		private void AdjustHeight()
		{
			if (string.IsNullOrEmpty(text))
			{
				Height = 40; // Default height when no text
				return;
			}
			
			// Calculate available width for text
			int borderWidth = BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Simple ? 2 : 0;
			// Floors the wrapping width at 100. At Width 300 with a simple border this gives
			// 300-24-4-16-2 = 254; at Width 50 it gives 100.
			int availableWidth = Math.Max(100, Width - IconSize - IconPadding - CloseButtonSize - borderWidth);
			
			// Measure text height
			Size textSize = TextRenderer.MeasureText(
				text, 
				Font, 
				new Size(availableWidth, int.MaxValue), 
				TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
			
			// Panel height is max of icon height or text height, plus padding
			int newHeight = Math.Max(IconSize, textSize.Height) + CloseButtonSize + borderWidth;
			
			// Example: a simple border and one line measuring 15 px give max(24, 15) + 16 + 2 =
			// 42. Assigning Height raises Resize, which calls back into this method; with the
			// width unchanged the same height results, so the recursion ends.
			if (Height != newHeight)
			{
				Height = newHeight;
			}
		}
		
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			AdjustHeight();
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AdjustHeight();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.None;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			
			Rectangle rect = ClientRectangle;
			
			// Fill background
			using (Brush bgBrush = new SolidBrush(BackColor))
			{
				g.FillRectangle(bgBrush, rect);
			}
			
			// Draw border if BorderStyle is Simple
			if (BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Simple)
			{
				using (Pen borderPen = new Pen(SystemColors.ControlDark))
				{
					g.DrawRectangle(borderPen, 0, 0, rect.Width - 1, rect.Height - 1);
				}
			}
			
			// Calculate content area (accounting for border)
			int borderMargin = BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Simple ? 1 : 0;
			
			// Draw icon at the left, centered vertically
			if (icon != null)
			{
				// Centres the icon in the height left after the close-button strip. With Height 42
				// and a simple border, (42-24-16-2)/2 is 0, so iconY is 8+1 = 9.
				int iconY = PanelPadding + borderMargin + Math.Max(0, (rect.Height - IconSize - CloseButtonSize - borderMargin * 2) / 2);
				g.DrawImage(icon, PanelPadding + borderMargin, iconY, IconSize, IconSize);
			}
			
			// Draw text (handles multi-line)
			if (!string.IsNullOrEmpty(text))
			{
				// Text starts to the right of the icon slot even when icon is null, so the layout
				// stays the same if drawing the icon failed; with a border this is 8+1+24+4 = 37.
				int textX = PanelPadding + borderMargin + IconSize + IconPadding;
				int textY = PanelPadding + borderMargin;
				int textWidth = rect.Width - textX - PanelPadding - borderMargin;
				if (showCloseButton)
				{
					// Reserves the 16-pixel box plus a 12-pixel gap, so wrapped text does not run
					// under the X.
					textWidth -= CloseButtonSize + 12; // Leave room for close button
				}
				int textHeight = rect.Height - CloseButtonSize - borderMargin * 2;
				
				// Skips drawing on a panel too small for text, where the width or height comes out
				// zero or below.
				if (textWidth > 0 && textHeight > 0)
				{
					Rectangle textRect = new Rectangle(textX, textY, textWidth, textHeight);
					TextRenderer.DrawText(g, text, Font, textRect, ForeColor,
						TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
				}
			}
			
			// Draw close button
			if (showCloseButton)
			{
				int closeX = rect.Width - CloseButtonSize - CloseButtonMargin - borderMargin;
				int closeY = CloseButtonMargin + borderMargin;
				// Saved for the mouse handlers; with a simple border on a 300-wide panel, the box
				// sits at (277, 7).
				closeButtonRect = new Rectangle(closeX, closeY, CloseButtonSize, CloseButtonSize);
				
				// Draw hover background
				if (closeButtonHovered)
				{
					using (Brush hoverBrush = new SolidBrush(Color.FromArgb(200, SystemColors.ControlDark)))
					{
						g.FillEllipse(hoverBrush, closeButtonRect);
					}
				}
				
				// Draw X
				using (Pen pen = new Pen(closeButtonHovered ? Color.Black : SystemColors.ControlDarkDark, 2f))
				{
					int padding = 4;
					g.DrawLine(pen, closeX + padding, closeY + padding, 
						closeX + CloseButtonSize - padding, closeY + CloseButtonSize - padding);
					g.DrawLine(pen, closeX + CloseButtonSize - padding, closeY + padding, 
						closeX + padding, closeY + CloseButtonSize - padding);
				}
			}
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			if (showCloseButton)
			{
				bool wasHovered = closeButtonHovered;
				// Repaints only the close box, and only when the hover state changes, instead of
				// redrawing the whole panel on every move.
				closeButtonHovered = closeButtonRect.Contains(e.Location);
				
				if (wasHovered != closeButtonHovered)
				{
					Cursor = closeButtonHovered ? Cursors.Hand : Cursors.Default;
					Invalidate(closeButtonRect);
				}
			}
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (closeButtonHovered)
			{
				closeButtonHovered = false;
				Cursor = Cursors.Default;
				Invalidate(closeButtonRect);
			}
		}
		
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			
			// Uses the rectangle from the last paint, so a click counts only where the X was
			// actually drawn.
			if (showCloseButton && closeButtonRect.Contains(e.Location))
			{
				OnClosed(EventArgs.Empty);
			}
		}
		
		protected virtual void OnClosed(EventArgs e)
		{
			Closed?.Invoke(this, e);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && icon != null)
			{
				icon.Dispose();
				icon = null;
			}
			base.Dispose(disposing);
		}
	}
}
