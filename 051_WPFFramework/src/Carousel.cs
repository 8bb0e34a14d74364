using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace WPFFramework
{
	/// <summary>
	/// Each value selects one transform segment in BuildTargetPropertyPath, in the same order as
	/// the four children of the ElementAnimator storyboard.
	/// </summary>
	public enum AnimationTypeEnum
	{
		Rotation,
		TranslationX,
		TranslationY,
		TranslationZ
	};

	/// <summary>
	/// Represents a item selector control that can display items in a 3D layout
	/// </summary>
	public class Carousel : Selector
	{
		/// <summary>
		/// Initializes static members of the <see cref="Carousel"/> class
		/// </summary>
		static Carousel()
		{
			// Register the events we are exposing
			ClickEvent =
					EventManager.RegisterRoutedEvent("Click",
																					RoutingStrategy.Bubble,
																					typeof(RoutedEventHandler),
																					typeof(Carousel));
			// Direct routing means only handlers on this carousel receive SelectedItemClick,
			// whereas Click bubbles up to ancestors.
			SelectedItemClickEvent =
					EventManager.RegisterRoutedEvent("SelectedItemClick",
																					RoutingStrategy.Direct,
																					typeof(RoutedEventHandler),
																					typeof(Carousel));

			// Register the custom routed commands we are using
			OnLeftArrow =
					new RoutedCommand("NavigateLeft",
														typeof(Carousel),
														new InputGestureCollection { new KeyGesture(Key.Left) });
			// Key gestures only fire while keyboard focus is inside the carousel, which is why
			// clicks and wheel input call Focus first.
			OnRightArrow =
					new RoutedCommand("NavigateRight",
														typeof(Carousel),
														new InputGestureCollection { new KeyGesture(Key.Right) });


			// Manage properties
			CameraProperty = DependencyProperty.Register("Camera", typeof(PerspectiveCamera), typeof(Carousel), new PropertyMetadata(null, OnCameraChanged));
			// The null default never reaches OnLayoutChanged, because the instance constructor
			// replaces it with a CarouselLayout.
			LayoutProperty = DependencyProperty.Register("Layout", typeof(BaseLayout), typeof(Carousel), new FrameworkPropertyMetadata(null, OnLayoutChanged));
			// ItemHeight and ItemWidth have no change callback. They are read once when a
			// container is prepared, so later changes only affect new items.
			ItemHeightProperty = DependencyProperty.Register("ItemHeight", typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(300d));
			ItemWidthProperty = DependencyProperty.Register("ItemWidth", typeof(double), typeof(Carousel), new FrameworkPropertyMetadata(400d));
			// Changing either gap or PopoutDistance re-runs the layout. ItemRotationAngle and
			// ItemRotationAxis do not, and only take effect at the next selection.
			FrontItemGapProperty = DependencyProperty.Register("FrontItemGap", typeof(double), typeof(Carousel), new PropertyMetadata(0.65d, OnItemOffsetChanged));
			ItemGapProperty = DependencyProperty.Register("ItemGap", typeof(double), typeof(Carousel), new PropertyMetadata(0.25d, OnItemOffsetChanged));
			ItemRotationAngleProperty = DependencyProperty.Register("ItemRotationAngle", typeof(double), typeof(Carousel));
			ItemRotationAxisProperty = DependencyProperty.Register("ItemRotationAxis", typeof(Vector3D), typeof(Carousel));
			LinkedElementProperty = DependencyProperty.Register("LinkedElement", typeof(UIElement), typeof(Carousel));
			LinkedModelProperty = DependencyProperty.Register("LinkedModel", typeof(ModelUIElement3D), typeof(Carousel));
			PopoutDistanceProperty = DependencyProperty.Register("PopoutDistance", typeof(double), typeof(Carousel), new PropertyMetadata(1d, OnItemOffsetChanged));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Carousel), new FrameworkPropertyMetadata(typeof(Carousel)));
			// Loaded once for all instances. The dictionary must provide the ElementAnimator and
			// ElementModel entries; if the cast yields null, every later lookup throws.
			InternalResources = Application.LoadComponent(new Uri(@"/WPFFramework;component/Controls/Selectors/CarouselStyles.xaml", UriKind.Relative)) as ResourceDictionary;
		}



		/// <summary>
		/// These command objects act on the Carousel passed as CommandParameter, not necessarily on
		/// this instance.
		/// </summary>
		private readonly ICommand mNavigateLeft = new NavigateCommand(NavigationDirectionEnum.Left);
		private readonly ICommand mNavigateRight = new NavigateCommand(NavigationDirectionEnum.Right);

		/// <summary>
		/// Initializes a new instance of the <see cref="Carousel"/> class
		/// </summary>
		public Carousel()
		{
			this.SetupCommands();
			// Assigning Layout runs OnLayoutChanged, which sets the layout's Owner. SelectElement
			// needs that owner before any item is animated.
			this.Layout = new CarouselLayout();
		}


		/// <summary>
		/// Setup the commands for this control
		/// </summary>
		private void SetupCommands()
		{
			this.CommandBindings.Add(new CommandBinding(OnLeftArrow, this.OnNavigateLeft));
			this.CommandBindings.Add(new CommandBinding(OnRightArrow, this.OnNavigateRight));
		}


		/// <summary>
		/// Execute a navigation to the left
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="e">event</param>
		private void OnNavigateLeft(object sender, ExecutedRoutedEventArgs e)
		{
			this.Navigate(NavigationDirectionEnum.Left);
		}


		/// <summary>
		/// Execute a navigation to the right
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="e">event</param>
		private void OnNavigateRight(object sender, ExecutedRoutedEventArgs e)
		{
			this.Navigate(NavigationDirectionEnum.Right);
		}


		/// <summary>
		/// Handle the offset changed event
		/// </summary>
		/// <param name="d">source</param>
		/// <param name="e">event</param>
		private static void OnItemOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Carousel carousel = (Carousel)d;
			carousel.InitializeSelection();
		}


		/// <summary>
		/// Occurs when the <see cref="SelectedIndex"/> property changes
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			// Wait for control to be loaded first to avoid unecessary init problems
			if (this.IsLoaded)
			{
				// Before loading, neither the layout nor the base handler runs, so
				// SelectionChanged is not raised. Carousel_Loaded positions the items once
				// instead.
				this.SelectItem(this.SelectedIndex);
				base.OnSelectionChanged(e);
			}
		}


		/// <summary>
		/// Handles a change to the <see cref="LayoutProperty"/> property
		/// </summary>
		/// <param name="d">The handled item</param>
		/// <param name="e">Additional information related to the operation</param>
		private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			BaseLayout oldValueLayout = e.OldValue as BaseLayout;
			if (oldValueLayout != null)
			{
				// Detach the previous layout so it no longer refers to this carousel.
				oldValueLayout.Owner = null;
			}

			BaseLayout newValueLayout = e.NewValue as BaseLayout;
			if (newValueLayout == null)
			{
				throw new ArgumentNullException("e", "The Layout cannot be null");
			}

			Carousel carousel = (Carousel)d;
			newValueLayout.Owner = carousel;
			carousel.InitializeSelection();
		}


		/// <summary>
		/// Handles a change to the <see cref="CameraProperty"/> property
		/// </summary>
		/// <param name="d">The handled item</param>
		/// <param name="e">Additional information related to the operation</param>
		private static void OnCameraChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Carousel carousel = d as Carousel;

			// Wait for control to be loaded first to avoid unecessary init problems
			if (carousel != null && carousel.IsLoaded)
			{
				// Before loading, Viewport may not exist yet, so Carousel_Loaded copies Camera
				// into it instead. A null camera is only rejected after loading.
				PerspectiveCamera camera = e.NewValue as PerspectiveCamera;

				if (camera == null)
				{
					throw new ArgumentNullException("e", "The Camera cannot be null");
				}

				carousel.Viewport.Camera = camera;
			}
		}


		/// <summary>
		/// Initializes the event handling
		/// </summary>
		private void SetupEventHandlers()
		{
			// Hooked here rather than in the constructor because ModelContainer only exists once
			// the template has been applied.
			this.ModelContainer.MouseLeftButtonDown += new MouseButtonEventHandler(OnContainerLeftButtonDown);
			this.Loaded += new RoutedEventHandler(Carousel_Loaded);
		}


		/// <summary>
		/// Handles when the carousel has been loaded
		/// </summary>
		/// <param name="sender">event source</param>
		/// <param name="e">event args</param>
		private void Carousel_Loaded(object sender, RoutedEventArgs e)
		{
			// Setup the initial position of the items
			this.SelectItem(this.SelectedIndex);
			this.Viewport.Camera = this.Camera;
		}


		/// <summary>
		/// Occurs when the left mouse button is pressed
		/// </summary>
		/// <param name="sender">source</param>
		/// <param name="e">event arguments</param>
		private void OnContainerLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Taking focus lets the arrow-key bindings work after a click.
			this.Focus();
			ModelUIElement3D source = e.Source as ModelUIElement3D;
			if (source != null)
			{
				// Each model sits in ModelContainer at the same index as its item (see
				// PrepareModel), so this is also the item index.
				int clickedIndex = this.ModelContainer.Children.IndexOf(source);
				if (clickedIndex == this.SelectedIndex)
				{
					// Raised at Background priority so handlers run after the current mouse
					// handling and the selection change have been processed.
					this.Dispatcher.BeginInvoke((Action)(() => RaiseEvent(new RoutedEventArgs(Carousel.SelectedItemClickEvent))), DispatcherPriority.Background);
				}
				else
				{
					this.SelectedIndex = clickedIndex;
					this.Dispatcher.BeginInvoke((Action)(() => RaiseEvent(new RoutedEventArgs(Carousel.ClickEvent))), DispatcherPriority.Background);
				}
			}
		}


		/// <summary>
		/// Occurs when the mouse wheel is rotated
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnMouseWheel(MouseWheelEventArgs e)
		{
			this.Focus();
			// A zero delta does nothing. A negative delta goes left, a positive one goes right.
			if (e.Delta < 0)
			{
				this.Navigate(NavigationDirectionEnum.Left);
			}
			else if (e.Delta > 0)
			{
				this.Navigate(NavigationDirectionEnum.Right);
			}
		}


		/// <summary>
		/// Select a particular item
		/// </summary>
		/// <param name="index">index in the internal list to select</param>
		private void SelectItem(int index)
		{
			// ItemCount counts models, so nothing happens until containers have been generated.
			if (this.ItemCount > 0)
			{
				// Out-of-range indices wrap: below zero selects the last item, past the end
				// selects the first. Setting SelectedIndex here re-enters OnSelectionChanged once
				// loaded.
				if (index < 0)
				{
					this.SelectedIndex = this.Items.Count - 1;
					this.Layout.SelectElement(this.SelectedIndex);
				}
				else if (index < this.ItemCount)
				{
					this.Layout.SelectElement(index);
				}
				else
				{
					this.SelectedIndex = 0;
					this.Layout.SelectElement(0);
				}
			}
		}


		/// <summary>
		/// Prepare the storyboard for use for a particular index
		/// </summary>
		/// <param name="index">index</param>
		/// <returns>storyboard</returns>
		internal Storyboard PrepareTemplateStoryboard(int index)
		{
			// Get the items from the storyboard and set their targets
			Storyboard sb = (Storyboard)InternalResources["ElementAnimator"];

			// The storyboard children must be ordered rotation, X, Y, Z. PrepareStoryboard in
			// BaseLayout relies on the same order.
			Rotation3DAnimation rot3D = (Rotation3DAnimation)sb.Children[0];
			Storyboard.SetTargetProperty(rot3D, this.BuildTargetPropertyPath(index, AnimationTypeEnum.Rotation));

			DoubleAnimation trans3D_x = (DoubleAnimation)sb.Children[1];
			Storyboard.SetTargetProperty(trans3D_x, this.BuildTargetPropertyPath(index, AnimationTypeEnum.TranslationX));

			DoubleAnimation trans3D_y = (DoubleAnimation)sb.Children[2];
			Storyboard.SetTargetProperty(trans3D_y, this.BuildTargetPropertyPath(index, AnimationTypeEnum.TranslationY));

			DoubleAnimation trans3D_z = (DoubleAnimation)sb.Children[3];
			Storyboard.SetTargetProperty(trans3D_z, this.BuildTargetPropertyPath(index, AnimationTypeEnum.TranslationZ));

			return sb;
		}
		private PropertyPath BuildTargetPropertyPath(int index, AnimationTypeEnum animType)
		{
			// ContainerUIElement3D.Children is passed to the path as a property descriptor. The
			// true argument makes the name lookup ignore case.
			var desc = TypeDescriptor.GetProperties(this.ModelContainer).Find("Children", true);
			string path = string.Empty;

			// Each (n) token refers to the nth parameter passed below. For index 2 and Rotation,
			// the path reads Viewport.Children[0].Children[2].Transform.Children[0].Rotation. The
			// template must therefore hold the model container as the first viewport child. Each
			// model's Transform must be a Transform3DGroup with the rotation at 0 and the
			// translation at 1.
			switch (animType)
			{
				case AnimationTypeEnum.Rotation:
					path = "(0)[0].(1)[" + index + "].(2).(3)[0].(4)";
					break;
				case AnimationTypeEnum.TranslationX:
					path = "(0)[0].(1)[" + index + "].(2).(3)[1].(5)";
					break;
				case AnimationTypeEnum.TranslationY:
					path = "(0)[0].(1)[" + index + "].(2).(3)[1].(6)";
					break;
				case AnimationTypeEnum.TranslationZ:
					path = "(0)[0].(1)[" + index + "].(2).(3)[1].(7)";
					break;
			}

			PropertyPath targetPath = new PropertyPath(
				path,
				Viewport3D.ChildrenProperty,
				desc,
				Visual3D.TransformProperty,
				Transform3DGroup.ChildrenProperty,
				RotateTransform3D.RotationProperty,
				TranslateTransform3D.OffsetXProperty,
				TranslateTransform3D.OffsetYProperty,
				TranslateTransform3D.OffsetZProperty);
			return targetPath;
		}


		/// <summary>
		/// Invoked whenever application code or internal processes
		/// call <see cref="M:System.Windows.FrameworkElement.ApplyTemplate"/>. In simplest terms,
		/// this means the method is called just before a UI element 
		/// displays in an app.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Both parts are required, because later code dereferences Viewport and ModelContainer
			// without checking for null.
			this.Viewport = this.GetTemplateChild("PART_Viewport") as Viewport3D;
			this.ModelContainer = this.GetTemplateChild("PART_ModelContainer") as ContainerUIElement3D;
			this.SetupEventHandlers();
		}


		/// <summary>
		/// Prepares the specified element to display the specified item
		/// </summary>
		/// <param name="element">Element that is used to display the given item</param>
		/// <param name="item">Specified item</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);
			FrameworkElement elt = (FrameworkElement)element;
			// The size is set before PrepareModel so the VisualBrush captures the item at
			// ItemWidth by ItemHeight.
			elt.Width = this.ItemWidth;
			elt.Height = this.ItemHeight;
			this.PrepareModel(elt, item);
		}


		/// <summary>
		/// Undo the preparation of the specified element to get it ready for the selection process
		/// </summary>
		/// <param name="element">Element used to display the specified item</param>
		/// <param name="item">Specified item</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			base.ClearContainerForItemOverride(element, item);
			FrameworkElement elt = (FrameworkElement)element;
			this.ClearModel(elt);
		}


		/// <summary>
		/// Update the display of the viewport
		/// </summary>
		private void InitializeSelection()
		{
			// Only a selected index of zero or above re-runs the layout; -1 leaves the positions as
			// they are.
			if (this.SelectedIndex >= 0)
			{
				this.SelectItem(this.SelectedIndex);
			}
		}


		/// <summary>
		/// Navigate through the control by displaying another item
		/// </summary>
		/// <param name="direction">navigation direction</param>
		private void Navigate(NavigationDirectionEnum direction)
		{
			// Wraps in both directions. With 5 items, Left from 0 gives 4 and Right from 4 gives
			// 0.
			int newIndex = 0;
			switch (direction)
			{
				case NavigationDirectionEnum.Left:
					newIndex = this.SelectedIndex - 1;
					if (newIndex < 0)
					{
						newIndex = this.Items.Count - 1;
					}
					break;
				case NavigationDirectionEnum.Right:
					newIndex = this.SelectedIndex + 1;
					if (newIndex >= this.Items.Count)
					{
						newIndex = 0;
					}
					break;
			}

			this.SelectedIndex = newIndex;
		}


		/// <summary>
		/// Remove a particular model from the internal items when clearing an item
		/// </summary>
		/// <param name="dependency">associated dependency</param>
		private void ClearModel(DependencyObject dependency)
		{
			// Unlink both ways so neither the model nor the container keeps a reference to the
			// other.
			ModelUIElement3D model = (ModelUIElement3D)dependency.GetValue(Carousel.LinkedModelProperty);
			this.ModelContainer.Children.Remove(model);
			model.ClearValue(Carousel.LinkedElementProperty);
			dependency.ClearValue(Carousel.LinkedModelProperty);

			// After removal the selection may point past the end, so it is clamped into
			// 0..Count-1. For example, 2 items with index 2 becomes 1, and no items gives 0.
			if (this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count)
			{
				this.InitializeSelection();
			}
			else
			{
				this.SelectedIndex = Math.Max(0, Math.Min(this.SelectedIndex, this.Items.Count - 1));
			}
		}


		/// <summary>
		/// Setup a new model based on an element
		/// </summary>
		/// <param name="elt">element</param>
		/// <param name="item">associated item</param>
		private void PrepareModel(FrameworkElement elt, object item)
		{
			// The model is inserted at the container's position so ModelContainer stays in step
			// with Items, even when the same value appears more than once.
			int index = this.ItemContainerGenerator.IndexFromContainer(elt);

			ModelUIElement3D model = this.CreateMeshModel(elt);
			this.ModelContainer.Children.Insert(index, model);
			model.SetValue(Carousel.LinkedElementProperty, elt);
			elt.SetValue(Carousel.LinkedModelProperty, model);

			// Wait for control to be loaded first to avoid unecessary init problems
			if (this.IsLoaded)
			{
				// Before loading, Carousel_Loaded does the first layout pass instead.
				this.InitializeSelection();
			}
		}


		/// <summary>
		/// Create a new model based on a <see cref="Visual"/>
		/// </summary>
		/// <param name="visual">visual</param>
		/// <returns>generated model</returns>
		private ModelUIElement3D CreateMeshModel(Visual visual)
		{
			ModelUIElement3D container = (ModelUIElement3D)Carousel.InternalResources["ElementModel"];
			VisualBrush brush = new VisualBrush(visual);
			// Asks WPF to keep a cached rendering of the brush content rather than regenerate it
			// on every render.
			RenderOptions.SetCachingHint(brush, CachingHint.Cache);
			// The ElementModel resource must use a GeometryModel3D with a DiffuseMaterial and a
			// MeshGeometry3D, or these casts throw.
			GeometryModel3D mesh = (GeometryModel3D)container.Model;
			((DiffuseMaterial)mesh.Material).Brush = brush;
			((MeshGeometry3D)mesh.Geometry).Positions = this.CreateMeshPositions();
			return container;
		}


		/// <summary>
		/// Create a new set of positions for the viewport
		/// </summary>
		/// <returns>calculated positions</returns>
		private Point3DCollection CreateMeshPositions()
		{
			// Height is normalised to 1 and width follows the aspect ratio. The default 400 by 300
			// gives x from -0.667 to 0.667 and y from -0.5 to 0.5. A zero ItemHeight gives an
			// infinite width.
			double ratio = this.ItemWidth / this.ItemHeight;
			Point3DCollection col = new Point3DCollection
			{
				new Point3D(-ratio / 2, 0.5, 0),
				new Point3D( ratio / 2, 0.5, 0),
				new Point3D(ratio / 2, -0.5, 0),
				new Point3D(-ratio / 2, -0.5, 0)
			};
			return col;
		}


		/// <summary>
		/// Occurs when the user clicks/taps on the carousel
		/// </summary>
		[Category("Behavior")]
		public event RoutedEventHandler Click
		{
			add { this.AddHandler(Carousel.ClickEvent, value); }
			remove { this.RemoveHandler(Carousel.ClickEvent, value); }
		}


		/// <summary>
		/// Occurs when the user clicks on the selected (center) item
		/// </summary>
		[Category("Behavior")]
		public event RoutedEventHandler SelectedItemClick
		{
			add { this.AddHandler(Carousel.SelectedItemClickEvent, value); }
			remove { this.RemoveHandler(Carousel.SelectedItemClickEvent, value); }
		}


		/// <summary>
		/// Gets the size of the gap between each item
		/// </summary>
		/// <value>
		/// The defines the size of the gap between each item.
		/// </value>
		public double ItemGap
		{
			get { return (double)this.GetValue(ItemGapProperty); }
			set { this.SetValue(ItemGapProperty, value); }
		}


		/// <summary>
		/// Gets the size of the gap between the center and the 2 other items in front
		/// </summary>
		/// <value>
		/// The defines the size of the gap between the center and the 2 other items in front.
		/// </value>
		public double FrontItemGap
		{
			get { return (double)this.GetValue(FrontItemGapProperty); }
			set { this.SetValue(FrontItemGapProperty, value); }
		}


		/// <summary>
		/// Gets the distance of z-axis translation for the center item
		/// </summary>
		/// <value>
		/// The defines the distance of z-axis translation for the center item.
		/// </value>
		public double PopoutDistance
		{
			get { return (double)this.GetValue(PopoutDistanceProperty); }
			set { this.SetValue(PopoutDistanceProperty, value); }
		}


		/// <summary>
		/// Gets the width of the items in the carousel
		/// </summary>
		/// <value>
		/// The defines the width of the items in the carousel.
		/// </value>
		public double ItemWidth
		{
			get { return (double)this.GetValue(ItemWidthProperty); }
			set { this.SetValue(ItemWidthProperty, value); }
		}


		/// <summary>
		/// Gets the height of the items in the carousel
		/// </summary>
		/// <value>
		/// The defines the height of the items in the carousel.
		/// </value>
		public double ItemHeight
		{
			get { return (double)this.GetValue(ItemHeightProperty); }
			set { this.SetValue(ItemHeightProperty, value); }
		}


		/// <summary>
		/// Gets the angle of rotation for the items in the carousel
		/// </summary>
		/// <value>
		/// The defines the angle of rotation for the items in the carousel.
		/// </value>
		public double ItemRotationAngle
		{
			get { return (double)this.GetValue(ItemRotationAngleProperty); }
			set { this.SetValue(ItemRotationAngleProperty, value); }
		}


		/// <summary>
		/// Gets the 3D vector describing the axis of the rotation for the items in the carousel.
		/// </summary>
		/// <value>
		/// The defines the 3D vector describing the axis of the rotation for the items in the carousel.
		/// </value>
		public Vector3D ItemRotationAxis
		{
			get { return (Vector3D)this.GetValue(ItemRotationAxisProperty); }
			set { this.SetValue(ItemRotationAxisProperty, value); }
		}


		/// <summary>
		/// Gets the camera used to project the items of the carousel
		/// </summary>
		/// <value>
		/// The camera used by the carousel to generate its projection.
		/// </value>
		public PerspectiveCamera Camera
		{
			get { return (PerspectiveCamera)this.GetValue(CameraProperty); }
			set { this.SetValue(CameraProperty, value); }
		}


		/// <summary>
		/// Gets or sets the viewport
		/// </summary>
		internal Viewport3D Viewport { get; private set; }


		/// <summary>
		/// Gets the number of items in the carousel
		/// </summary>
		public int ItemCount
		{
			// Cannot rely on the cache as it does not work for non virtualized elements.
			get { return this.ModelContainer != null ? ModelContainer.Children.Count : 0; }
		}


		/// <summary>
		/// Gets the reference to the internal resources
		/// </summary>
		private static ResourceDictionary InternalResources { get; set; }


		/// <summary>
		/// Gets or sets the implementation of the layout for this control
		/// </summary>
		private BaseLayout Layout
		{
			get { return (BaseLayout)this.GetValue(Carousel.LayoutProperty); }
			set { this.SetValue(Carousel.LayoutProperty, value); }
		}


		/// <summary>
		/// Gets or sets the container for the models associated to the items
		/// </summary>
		private ContainerUIElement3D ModelContainer { get; set; }


		/// <summary>
		/// Gets a command which navigates to the left (semantic depending on the current layout)
		/// </summary>
		/// <value>
		/// The navigate left.
		/// </value>
		public ICommand NavigateLeft { get { return this.mNavigateLeft; } }


		/// <summary>
		/// Gets a command which navigates to the right (semantic depending on the current layout)
		/// </summary>
		/// <value>
		/// The navigate right.
		/// </value>
		public ICommand NavigateRight { get { return this.mNavigateRight; } }


		#region Routed objects

		/// <summary>
		/// Describes the Click routed event
		/// </summary>
		public static readonly RoutedEvent ClickEvent;

		/// <summary>
		/// Describes the SelectedItemClickEvent Event
		/// </summary>
		public static readonly RoutedEvent SelectedItemClickEvent;

		/// <summary>
		/// Describes the NavigateLeft command
		/// </summary>
		public static RoutedCommand OnLeftArrow;

		/// <summary>
		/// Describes the NavigateRight command
		/// </summary>
		public static RoutedCommand OnRightArrow;

		#endregion

		#region Dependency properties

		/// <summary>
		/// Defines the <see cref="Camera"/> dependency property
		/// </summary>
		public static readonly DependencyProperty CameraProperty;

		/// <summary>
		/// Defines the <see cref="Layout"/> dependency property
		/// </summary>
		public static readonly DependencyProperty LayoutProperty;

		/// <summary>
		/// Defines the <see cref="ItemHeight"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ItemHeightProperty;

		/// <summary>
		/// Defines the <see cref="ItemWidth"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ItemWidthProperty;

		/// <summary>
		/// Defines the <see cref="FrontItemGap"/> dependency property
		/// </summary>
		public static readonly DependencyProperty FrontItemGapProperty;

		/// <summary>
		/// Defines the <see cref="ItemGap"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ItemGapProperty;

		/// <summary>
		/// Defines the <see cref="ItemRotationAngle"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ItemRotationAngleProperty;

		/// <summary>
		/// Defines the <see cref="ItemRotationAxis"/> dependency property
		/// </summary>
		public static readonly DependencyProperty ItemRotationAxisProperty;

		/// <summary>
		/// Defines the <see cref="LinkedElementProperty"/> dependency property
		/// </summary>
		private static readonly DependencyProperty LinkedElementProperty;

		/// <summary>
		/// Defines the <see cref="LinkedModelProperty"/> dependency property
		/// </summary>
		private static readonly DependencyProperty LinkedModelProperty;

		/// <summary>
		/// Defines the <see cref="PopoutDistanceProperty"/> dependency property
		/// </summary>
		public static readonly DependencyProperty PopoutDistanceProperty;

		#endregion


		/// <summary>
		/// Represents a command used to navigate in a carousel
		/// </summary>
		public class NavigateCommand : ICommand
		{
			#region Private fields

			private readonly NavigationDirectionEnum direction;

			#endregion

			/// <summary>
			/// Initializes a new instance of the <see cref="NavigateCommand"/> class
			/// </summary>
			/// <param name="direction">direction in which to go</param>
			public NavigateCommand(NavigationDirectionEnum direction)
			{
				this.direction = direction;
			}

			#region Public events

			/// <summary>
			/// Implementation of the <see cref="System.Windows.Input.ICommand.CanExecuteChanged" /> event
			/// </summary>
			public event EventHandler CanExecuteChanged
			{
				// CanExecute is constant, but forwarding to RequerySuggested keeps the usual
				// ICommand wiring for bound controls.
				add { CommandManager.RequerySuggested += value; }
				remove { CommandManager.RequerySuggested -= value; }
			}

			#endregion

			#region Public methods
			/// <summary>
			/// Verify if this command can be executed
			/// </summary>
			/// <param name="parameter">associated parameter</param>
			/// <returns>true or false</returns>
			public bool CanExecute(object parameter)
			{
				return true;
			}


			/// <summary>
			/// Execute the command
			/// </summary>
			/// <param name="parameter">associated parameter</param>
			public void Execute(object parameter)
			{
				// Acts only when CommandParameter is a Carousel; any other parameter is ignored.
				Carousel carousel = parameter as Carousel;
				if (carousel != null)
				{
					carousel.Navigate(this.direction);
				}
			}
			#endregion
		}
	}
}
