namespace WPFFramework
{
    using System;
    using System.Windows;
	using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Represents a base layout for a carousel
    /// </summary>
    public abstract class BaseLayout
    {
        /// <summary>
        /// Gets the owner
        /// </summary>
        public Carousel Owner { get; internal set; }


        /// <summary>
        /// Select a particular element
        /// </summary>
        /// <param name="selectionIndex">index of the element</param>
        public void SelectElement(int selectionIndex)
        {
            // Items before the selection get negative deltas, the selection gets its own motion,
            // and items after get positive deltas. Each storyboard is fully configured and begun
            // before the next index is prepared, since PrepareTemplateStoryboard fetches it from
            // the same resource key every time.
            for (int i = 0; i < selectionIndex; i++)
            {
                Storyboard sb = this.Owner.PrepareTemplateStoryboard(i);
                this.PrepareStoryboard(sb, this.GetBeforeMotion(i - selectionIndex));
                // Begun on the Viewport, because that is where the target property paths start.
                sb.Begin(this.Owner.Viewport);
            }

            Storyboard pb = this.Owner.PrepareTemplateStoryboard(selectionIndex);
            this.PrepareStoryboard(pb, this.GetSelectionMotion());
            pb.Begin(this.Owner.Viewport);

            // Bounded by Items.Count, which must equal the number of models in ModelContainer.
            for (int i = selectionIndex + 1; i < this.Owner.Items.Count; i++)
            {
                Storyboard fb = this.Owner.PrepareTemplateStoryboard(i);
                this.PrepareStoryboard(fb, this.GetAfterMotion(i - selectionIndex));
                fb.Begin(this.Owner.Viewport);
            }
        }


        /// <summary>
        /// Get the position of an item before the current element
        /// </summary>
        /// <param name="deltaIndex">difference from selected item</param>
        /// <returns>item position</returns>
        protected abstract Point3D GetBeforeMotion(int deltaIndex);


        /// <summary>
        /// Get the position of current element in the internal storyboard
        /// </summary>
        /// <returns>item position</returns>
        protected abstract Point3D GetSelectionMotion();


        /// <summary>
        /// Get the position of an item after the current element
        /// </summary>
        /// <param name="deltaIndex">difference from selected item</param>
        /// <returns>item position</returns>
        protected abstract Point3D GetAfterMotion(int deltaIndex);


        /// <summary>
        /// Prepare the storyboard with position information
        /// </summary>
        /// <param name="sb">storyboard</param>
        /// <param name="position">position info</param>
        private void PrepareStoryboard(Storyboard sb, Point3D position)
        {
            // Every item receives the same rotation from the owner; only the translation varies
            // with position.
            AxisAngleRotation3D axisAngle = (AxisAngleRotation3D)((Rotation3DAnimation)sb.Children[0]).To;
            axisAngle.Axis = this.Owner.ItemRotationAxis;
            axisAngle.Angle = this.Owner.ItemRotationAngle;

            DoubleAnimation dblAnimX = (DoubleAnimation)sb.Children[1];
            dblAnimX.To = position.X;

            DoubleAnimation dblAnimY = (DoubleAnimation)sb.Children[2];
            dblAnimY.To = position.Y;

            DoubleAnimation dblAnimZ = (DoubleAnimation)sb.Children[3];
            dblAnimZ.To = position.Z;
        }
    }


    /// <summary>
    /// Represents a layout which displays elements in circle
    /// </summary>
    public class CarouselLayout : BaseLayout
    {
        /// <summary>
        /// Gets a fixed angle in radians representing the position of an item
        /// </summary>
        private double UnitAngle { get { return 2 * Math.PI / this.Owner.Items.Count; } }


        /// <summary>
        /// Gets the radius of displayed items
        /// </summary>
        private double Radius { get { return (this.Owner.Items.Count * this.Owner.ItemGap / (2 * Math.PI)); } }


        /// <summary>
        /// Get the position of an item after the current element
        /// </summary>
        /// <param name="deltaIndex">difference from selected item</param>
        /// <returns>item position</returns>
        protected override Point3D GetAfterMotion(int deltaIndex)
        {
            // UnitAngle is 2π/n and Radius is n·ItemGap/2π, so neighbouring items sit ItemGap
            // apart along the ring. With 8 items and ItemGap 0.25, the radius is about 0.318 and
            // the step is π/4. Delta 1 then lands at X ≈ -0.225 and Z ≈ -0.65 + 0.225 = -0.425.
            // Positive deltas give angles above π/2, so these items land at negative X, and
            // FrontItemGap pulls them back behind the selection.
            double angle = (Math.PI / 2) + (this.UnitAngle * deltaIndex);
            Point3D position = new Point3D
                                   {
                                       X = this.Radius * Math.Cos(angle),
                                       Z = (-1d * this.Owner.FrontItemGap) + (this.Radius * Math.Sin(angle)),
                                       Y = 0
                                   };

            return position;
        }


        /// <summary>
        /// Get the position of an item before the current element
        /// </summary>
        /// <param name="deltaIndex">difference from selected item</param>
        /// <returns>item position</returns>
        protected override Point3D GetBeforeMotion(int deltaIndex)
        {
            // Same formula as GetAfterMotion. Negative deltas give angles below π/2, so these
            // items land at positive X.
            double angle = (Math.PI / 2) + (this.UnitAngle * deltaIndex);
            Point3D position = new Point3D
                                   {
                                       X = this.Radius * Math.Cos(angle),
                                       Z = (-1d * this.Owner.FrontItemGap) + (this.Radius * Math.Sin(angle)),
                                       Y = 0
                                   };

            return position;
        }


        /// <summary>
        /// Get the position of current element in the internal storyboard
        /// </summary>
        /// <returns>item position</returns>
        protected override Point3D GetSelectionMotion()
        {
            // At π/2 the selected item sits at X = 0 at the front of the ring, pushed forward by
            // PopoutDistance. With the defaults and the example above, Z ≈ 1 + 0.318.
            double angle = Math.PI / 2;
            Point3D position = new Point3D
                                   {
                                       X = this.Radius * Math.Cos(angle),
                                       Z = this.Owner.PopoutDistance + (this.Radius * Math.Sin(angle)),
                                       Y = 0
                                   };

            return position;
        }
    }
}
