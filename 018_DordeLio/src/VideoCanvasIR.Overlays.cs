using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DordeLio.ConfigConf;

namespace DordeLio
{
    partial class VideoCanvasIR
    {
        /// <summary>
        /// Sizes the overlay to the rendering resolution; panelSize is the size of the video panel
        /// the cursor positions come from. Measure objects keep IR source pixel coordinates.
        /// </summary>
        public int ResizeCanvas(Size resolutionIR, Size panelSize)
        {
            int num = 0;
            int num2;
            // The normalized view rectangle is saved before the resize and restored afterwards. A
            // canvas not yet sized falls back to the full rectangle.
            RectangleF normRect = (Width > 0 && Height > 0) ? NormRectIR : new RectangleF(0f, 0f, 1f, 1f);
            // At most two attempts are made. The first non-negative ResizeItems result is
            // returned; after two failures the last negative one is returned.
            do
            {
                ResIR_Rend = resolutionIR;
                CanvasResolution = panelSize;
                ResIR = ImagerFG.get_SourceResolutionIR(VideoIndex);
                // An unknown source resolution falls back to the rendering resolution.
                if (ResIR.Width == 0 || ResIR.Height == 0)
                {
                    ResIR = resolutionIR;
                }
                ResIRRect = new Rectangle(0, 0, ResIR.Width, ResIR.Height);
                Width = resolutionIR.Width;
                Height = resolutionIR.Height;
                hTransferDC0 = ImagerFG.GetHDC0(VideoIndex);
                hTransferDC1 = ImagerFG.GetHDC1(VideoIndex);
                hdc = Module1.CreateCompatibleDC(hTransferDC0);
                hbmp = Module1.CreateCompatibleBitmap(hTransferDC0, Width, Height);
                // Index 12 is the Win32 BITSPIXEL capability.
                BitsPixel = Module1.GetDeviceCaps(hdc, 12);
                SetColors();
                NormRectIR = normRect;
                num2 = ResizeItems();
                if (num2 >= 0)
                {
                    // The palette strip is marked stale so the reference bar is rebuilt at the new
                    // size.
                    RefBarPalette_Dirty = true;
                    DrawRefBar(true);
                    // Gripper rectangles depend on the resized point positions, so they come last.
                    CalcGripperRects();
                    return num2;
                }
                num++;
            }
            while (num < 2);
            return num2;
        }

        protected override void ResizeOverlays()
        {
            SizeF resOvl = new SizeF((float)Width, (float)Height);
            SizeF resIR = new SizeF((float)ResIR.Width, (float)ResIR.Height);
            ResizeOverlays(resOvl, resIR);
            // Grippers and the reticle grow with the overlay: 3 px up to 320 wide, then 1 px more
            // per 160 px.
            int w = Math.Min(Width, 5 * Height);
            // Example: 640×480 gives gripper 5, with fusion gripper and reticle 10.
            GripperSize = Math.Max(3, w / 160 + 1);
            FusionGripperSize = GripperSize * 2;
            ReticleLen = GripperSize * 2;
            d_TempMeasureArea = GripperSize;
            LoadCorporateLogo();
            UpdateCorporateLogoColor();
        }

        /// <summary>
        /// Maps a canvas position to IR source pixels (the inverse of PointS_UL).
        /// </summary>
        protected Point PointIR(Point p)
        {
            float x = p.X;
            float y = p.Y;
            // With zero scale the position is returned unchanged instead of dividing by zero.
            if (gX == 0f || gY == 0f)
            {
                return new Point((int)x, (int)y);
            }
            // Floor, not truncation, keeps positions just left of or above the origin at −1.
            // Example: oX 10, gX 2 and x 15 give 2.
            return new Point((int)Math.Floor((x - oX) / gX), (int)Math.Floor((y - oY) / gY));
        }

        protected void CalcGripperRects()
        {
            int d = GripperSize;
            for (int i = 0; i < Points.Length; i++)
            {
                Point p = PointS_UL(Points[i].P);
                // The square is 2d+1 px wide, centred on the point, and the outer gripper is three
                // times as wide around it. Example: d = 3 gives 7 px and 19 px.
                Points[i].EndP = new Rectangle(p.X - d, p.Y - d, 2 * d + 1, 2 * d + 1);
                Points[i].EndP_ExtGripper = new Rectangle(p.X - 3 * d, p.Y - 3 * d, 6 * d + 1, 6 * d + 1);
            }
            // Each fusion corner gets an L-shaped gripper outside the rectangle, its arms along the
            // two edges that meet there.
            int f = FusionGripperSize;
            int len = 3 * f;
            // Corner signs in order: upper left, upper right, lower right, lower left. A sign of
            // −1 points left or up.
            int[] sx = { -1, 1, 1, -1 };
            int[] sy = { -1, -1, 1, 1 };
            for (int i = 0; i < 4; i++)
            {
                Point c = P_Fusion[i];
                EndP_Fusion[i] = new Rectangle(c.X - f, c.Y - f, 2 * f + 1, 2 * f + 1);
                Point[] poly = EndPoly_Fusion[i];
                poly[0] = new Point(c.X + sx[i] * f, c.Y + sy[i] * f);
                poly[1] = new Point(c.X - sx[i] * len, c.Y + sy[i] * f);
                poly[2] = new Point(c.X - sx[i] * len, c.Y);
                poly[3] = c;
                poly[4] = new Point(c.X, c.Y - sy[i] * len);
                poly[5] = new Point(c.X + sx[i] * f, c.Y - sy[i] * len);
                // The outline is closed by repeating its first point, so each EndPoly_Fusion entry
                // needs seven points.
                poly[6] = poly[0];
            }
        }

        // Indices of the points a move or zoom of point i takes along: its own object, or with
        // group selection every measure object point in group mode.
        private List<int> ObjectPoints(int i, bool group)
        {
            List<int> idx = new List<int>();
            if (group)
            {
                for (int j = 0; j < Points.Length; j++)
                {
                    if (Points[j].ObjType == ObjectType.MeasureObject && Points[j].currentPointSelectionMode == PointSelectionMode.GroupObject)
                        idx.Add(j);
                }
            }
            else if (Points[i].ObjType == ObjectType.SelfTriggerRect)
            {
                // The self-trigger rectangle is always points 4 to 7.
                for (int j = 4; j < 8; j++)
                    idx.Add(j);
            }
            else if (Points[i].ObjType == ObjectType.MeasureObject && MPO != null)
            {
                VideoCanvas.PaintObject mpo = MPO[Points[i].idxObject];
                for (int j = 0; j < mpo.Count; j++)
                    idx.Add(mpo.Index + j);
            }
            // Point i is always included, so the list is never empty. MoveObjectPoints reads
            // idx[0] and ScaleGroup divides by the count.
            if (!idx.Contains(i))
                idx.Add(i);
            return idx;
        }

        /// <summary>
        /// Moves the whole object of point i by the cursor travel since the press, from the
        /// positions saved then; without fusion the shift is limited so the object stays inside the
        /// IR image.
        /// </summary>
        protected void MoveMeasureRect(int i)
        {
            MoveObjectPoints(ObjectPoints(i, false));
        }

        protected void MoveMeasureRectGroupObject(int i)
        {
            MoveObjectPoints(ObjectPoints(i, true));
        }

        private void MoveObjectPoints(List<int> idx)
        {
            // Only the first point's type is checked. Measure objects stay put while measuring is
            // null.
            if (measuring == null && Points[idx[0]].ObjType == ObjectType.MeasureObject)
                return;
            // The shift is taken from the press position and applied to the saved OldP, so
            // repeated calls do not add up.
            int dx = cursorPosIR.X - OldCursorPos.X;
            int dy = cursorPosIR.Y - OldCursorPos.Y;
            if (!(ImagerFG != null && ImagerFG.FusionActive))
            {
                foreach (int j in idx)
                {
                    Point o = Points[j].OldP;
                    // Each point narrows the shift until every point stays inside ResIRRect, edges
                    // included. Example: o.X 5, Left 0 and dx −8 give dx −5.
                    dx = Math.Min(Math.Max(dx, ResIRRect.Left - o.X), ResIRRect.Right - o.X);
                    dy = Math.Min(Math.Max(dy, ResIRRect.Top - o.Y), ResIRRect.Bottom - o.Y);
                }
            }
            foreach (int j in idx)
            {
                Points[j].P = new Point(Points[j].OldP.X + dx, Points[j].OldP.Y + dy);
            }
            pending_measureAreasChanged = true;
        }

        protected Boolean ZoomMeasureRect_ScaleUP_GroupObject(int i, int stepsize)
        {
            return ScaleGroup(i, stepsize, true);
        }

        protected Boolean ZoomMeasureRect_ScaleDOWN_GroupObject(int i, int stepsize)
        {
            return ScaleGroup(i, stepsize, false);
        }

        /// <summary>
        /// As ZoomMeasureRect_ScaleUP/DOWN, for all points of the selected group: scaled about the
        /// hovered point, undone when a point would leave the IR image.
        /// </summary>
        private Boolean ScaleGroup(int i, int stepsize, bool up)
        {
            List<int> idx = ObjectPoints(i, true);
            MouseWheelDependentZoomMode = 0;
            float sum_x = 0, sum_y = 0;
            foreach (int j in idx)
            {
                sum_x += Points[j].P.X;
                sum_y += Points[j].P.Y;
            }
            // Centre of the group, used only to measure its spread. The list always holds at least
            // one point.
            sum_x /= idx.Count;
            sum_y /= idx.Count;
            float maxDist = 0;
            foreach (int j in idx)
            {
                float dist = (float)Math.Sqrt(Math.Pow(Points[j].P.X - sum_x, 2.0) + Math.Pow(Points[j].P.Y - sum_y, 2.0));
                if (dist > maxDist)
                    maxDist = dist;
            }
            // A group smaller than the step, or twice the step when shrinking, is left alone, so
            // shrinking cannot collapse or mirror it. Example: spread 20 and step 4 give factor
            // 1.2 up and 0.8 down.
            if (maxDist < (up ? stepsize : stepsize * 2))
                return false;
            float scaleFac = up ? (float)stepsize / maxDist + 1 : 1 - (float)stepsize / maxDist;
            Point[] saved = new Point[idx.Count];
            float px = Points[i].P.X;
            float py = Points[i].P.Y;
            bool abortZoom = false;
            for (int t = 0; t < idx.Count; t++)
            {
                Point p = Points[idx[t]].P;
                saved[t] = p;
                // Points scale about the hovered point, not the centre. The int cast truncates
                // toward zero.
                p = new Point((int)((p.X - px) * scaleFac + px), (int)((p.Y - py) * scaleFac + py));
                Points[idx[t]].P = p;
                if (p.X < ResIRRect.Left || p.X > ResIRRect.Right || p.Y < ResIRRect.Top || p.Y > ResIRRect.Bottom)
                    abortZoom = true;
            }
            // If any point left the image, every point goes back to its saved position.
            if (abortZoom)
            {
                for (int t = 0; t < idx.Count; t++)
                    Points[idx[t]].P = saved[t];
                return false;
            }
            measureAreasChanged = true;
            return true;
        }

        /// <summary>
        /// Builds the reference bar: its palette strip (again when the palette or size changed)
        /// and its place on the canvas by the configured alignment.
        /// </summary>
        protected void DrawRefBar(bool full)
        {
            TRefBarAlign align = displayOverVideo.RefBarAlign;
            if (align == TRefBarAlign.Off || Width <= 0 || Height <= 0 || G == null)
            {
                BmpRefBar = null;
                // A null RefBarRect tells DrawReferenceBar there is nothing to draw.
                RefBarRect = null;
                return;
            }
            bool vert = align == TRefBarAlign.Left || align == TRefBarAlign.Right;
            // Thickness is 1/16 of the shorter side, at least 12 px. Example: 640×480 gives 30, so
            // a vertical bar of 30×240.
            int across = Math.Max(Math.Min(Width, Height) / 16, 12);
            Size size = vert ? new Size(across, Height / 2) : new Size(Width / 2, across);
            // The palette strip is redrawn only when forced, stale, missing or of another size.
            if (full || RefBarPalette_Dirty || BmpRefBarPal == null || BmpRefBarPal.Size != size)
            {
                DrawRefBarPal(size, vert);
                RefBarPalette_Dirty = false;
            }
            BmpRefBar = BmpRefBarPal;
            // The bar sits half its thickness from the canvas edge.
            int margin = across;
            Rectangle r;
            switch (align)
            {
                case TRefBarAlign.Left:
                    r = new Rectangle(margin / 2, (Height - size.Height) / 2, size.Width, size.Height);
                    break;
                case TRefBarAlign.Right:
                    r = new Rectangle(Width - size.Width - margin / 2, (Height - size.Height) / 2, size.Width, size.Height);
                    break;
                case TRefBarAlign.Top:
                    r = new Rectangle((Width - size.Width) / 2, margin / 2, size.Width, size.Height);
                    break;
                default:
                    r = new Rectangle((Width - size.Width) / 2, Height - size.Height - margin / 2, size.Width, size.Height);
                    break;
            }
            RefBarRect = r;
        }

        protected void DrawReferenceBar(Graphics g)
        {
            if (BmpRefBar == null || RefBarRect == null)
                return;
            Rectangle r = (Rectangle)RefBarRect;
            g.DrawImage(BmpRefBar, r);
            string sMax = Temperature.ToString(maxRangeTemp, true);
            string sMin = Temperature.ToString(minRangeTemp, true);
            Size tMax = TextRenderer.MeasureText(sMax, TempRefBarFont);
            Size tMin = TextRenderer.MeasureText(sMin, TempRefBarFont);
            // Labels go on the side facing the image centre: max at the top or right end, min at
            // the bottom or left end.
            switch (displayOverVideo.RefBarAlign)
            {
                case TRefBarAlign.Left:
                    DrawContrastedTextOut(g, r.Right + 2, r.Top, 1, sMax, TempRefBarFont);
                    DrawContrastedTextOut(g, r.Right + 2, r.Bottom - tMin.Height, 1, sMin, TempRefBarFont);
                    break;
                case TRefBarAlign.Right:
                    DrawContrastedTextOut(g, r.Left - 2 - tMax.Width, r.Top, 1, sMax, TempRefBarFont);
                    DrawContrastedTextOut(g, r.Left - 2 - tMin.Width, r.Bottom - tMin.Height, 1, sMin, TempRefBarFont);
                    break;
                case TRefBarAlign.Top:
                    DrawContrastedTextOut(g, r.Left, r.Bottom + 2, 1, sMin, TempRefBarFont);
                    DrawContrastedTextOut(g, r.Right - tMax.Width, r.Bottom + 2, 1, sMax, TempRefBarFont);
                    break;
                default:
                    DrawContrastedTextOut(g, r.Left, r.Top - 2 - tMin.Height, 1, sMin, TempRefBarFont);
                    DrawContrastedTextOut(g, r.Right - tMax.Width, r.Top - 2 - tMax.Height, 1, sMax, TempRefBarFont);
                    break;
            }
        }

        /// <summary>
        /// The logo sits in the lower right corner, 10 px from the edges.
        /// </summary>
        protected void DrawCorporateLogo(Graphics g)
        {
            if (displayOverVideo.ShowCorporateLogo && CorporateLogo != null)
            {
                g.DrawImage(CorporateLogo, Width - CorporateLogo.Width - 10, Height - CorporateLogo.Height - 10, CorporateLogo.Width, CorporateLogo.Height);
            }
        }

        /// <summary>
        /// The value of the standard measuring object in the large font in the upper left corner,
        /// with its mode when that is to be shown.
        /// </summary>
        protected void DrawTempAtMeasureArea(Graphics g)
        {
            if (!displayOverVideo.ShowTempAtMeasureArea)
                return;
            string s;
            if (tempAtMeasureAreaIsTemp)
                s = Temperature.ToString(tempAtMeasureArea, true) + DeltaTString;
            else if (isDistrArea)
                s = String.Format("{0:F1} %", tempAtMeasureArea);
            else
                s = ((tempAtMeasureArea * fAreaSize) / 100).ToString("F1") + sAreaUnit;
            if (displayOverVideo.ShowModeOfMeasureArea && ModeString != null && ModeString.Length > 0)
                s = ModeString + " " + s;
            // The offset grows with the gripper size.
            DrawContrastedTextOut(g, 10 + d_TempMeasureArea, 10 + d_TempMeasureArea, 1, s, TempMeasureAreaFont, 0, 4, StringFormatDefault);
        }

        /// <summary>
        /// A data line (GPS position or date and time) at the lower left corner.
        /// </summary>
        protected void DrawContrastedData(Graphics g, string s)
        {
            Size size = TextRenderer.MeasureText(s, TempFont);
            DrawContrastedTextOut(g, 10, Height - 10 - size.Height, 1, s, TempFont, 0, 4, StringFormatDefault);
        }

        /// <summary>
        /// The slit limits found by the auto detection, one line along each border.
        /// </summary>
        protected void DrawLinescannerSourceAutoSlit(Graphics g)
        {
            // At least two slit points are needed to draw a line.
            if (slit == null || slit.Length < 2 || !displayOverVideo.ShowLinescannerSlit)
                return;
            bool horz = Conf.Linescanner.SrcOrientation == ConfigConf.Orientation.AutoHorz;
            Point[] pMin = new Point[slit.Length];
            Point[] pMax = new Point[slit.Length];
            for (int i = 0; i < slit.Length; i++)
            {
                // For AutoHorz the index runs along x and the limits are y values; otherwise the
                // two are swapped.
                pMin[i] = PointS(horz ? new Point(i, slit[i].min) : new Point(slit[i].min, i));
                pMax[i] = PointS(horz ? new Point(i, slit[i].max) : new Point(slit[i].max, i));
            }
            DrawContrastedLines(g, pMin, 0, 4);
            DrawContrastedLines(g, pMax, 0, 4);
        }
    }
}
