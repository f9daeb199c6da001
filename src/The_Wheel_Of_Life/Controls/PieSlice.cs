/*
 * Draws a pie wedge: a line from the centre to the arc start at Rotation degrees, then a clockwise
 * arc spanning Angle degrees, then closed back to the centre. The geometry is rebuilt from
 * CentreX, CentreY, Radius, Angle and Rotation each time DefiningGeometry is read. These are plain
 * properties, so setting them does not by itself cause a redraw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Converters;
using System.Windows.Shapes;

namespace The_Wheel_Of_Life.Controls
{
    public class PieSlice : Shape
    {
        public PieSlice()
        {
            this.Fill = ((SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom("#ffffff")));
            this.Stroke = Brushes.White;
            this.StrokeThickness = 1;
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                StreamGeometry geometry = new StreamGeometry();
                geometry.FillRule = FillRule.EvenOdd;

                using (StreamGeometryContext context = geometry.Open())
                {
                    InternalDrawArc(context);
                }

                // Freezing makes the finished geometry read-only.
                geometry.Freeze();
                return geometry;
            }
        }

        public double CentreX { get; set; }
        public double CentreY { get; set; }
        public double Radius { get; set; }
        public double Angle { get; set; }
        public double Rotation { get; set; }

        private void InternalDrawArc(StreamGeometryContext context)
        {
            Point center = new Point(CentreX, CentreY);
            // GetCartesion returns a point relative to the origin, so each point is shifted by the
            // centre.
            Point arcStart = GetCartesion(Rotation, Radius);
            arcStart.Offset(CentreX, CentreY);
            Point arcEnd = GetCartesion(Rotation + Angle, Radius);
            arcEnd.Offset(CentreX, CentreY);

            // This flag makes ArcTo take the longer way round, e.g. Angle 270 gives true. At
            // exactly 180, both arcs have the same length.
            bool largeAngle = Angle > 180;
            Size arcSize = new Size(Radius, Radius);

            // The figure is filled and closed, so the arc end joins back to the centre.
            context.BeginFigure(center, true, true);
            context.LineTo(arcStart, true, true);
            context.ArcTo(arcEnd, arcSize, 0, largeAngle, SweepDirection.Clockwise, true, true);
        }

        private Point GetCartesion(double Rotation, double Radius)
        {
            // Subtracting 90 puts rotation 0 at the top, and because screen y grows downwards,
            // angles run clockwise. Rotation 0 gives (0, -Radius), above the centre; rotation 90
            // gives (Radius, 0), to the right.
            double radians = Math.PI / 180.0 * (Rotation - 90);
            double x = Radius * Math.Cos(radians);
            double y = Radius * Math.Sin(radians);
            return new Point(x, y);
        }
    }

}
