using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.ComponentModel;
using System.Windows.Media;
using BelvaTra.UILibrary.Wnd.Utils;
using Screen = System.Windows.Forms.Screen;

namespace BelvaTra.UILibrary.Wnd
{
	/// <summary>
	/// Borderless window with its own title bar. Template parts are looked up by name in
	/// OnApplyTemplate, and a missing part is left null.
	/// </summary>
	public class SWWindow : Window
	{
		/// <summary>
		/// Indentifies the WindowControlsGridBackground dependency property.
		/// </summary>
		public static readonly DependencyProperty WindowControlsGridBackgroundProperty = DependencyProperty.Register("WindowControlsGridBackground", typeof(SolidColorBrush), typeof(SWWindow));

		/// <summary>
		/// Indentifies the TitleBarHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty TitleBarHeightProperty = DependencyProperty.Register("TitleBarHeight", typeof(double), typeof(SWWindow));

		/// <summary>
		/// Gets the <see cref="Grid"/> for the window root.
		/// </summary>
		/// <value>The window root.</value>
		public Grid WindowRoot
		{
			// Null when the template has no part named "WindowRoot".
			get;
			private set;
		}

		/// <summary>
		/// Gets the background layout for the window.
		/// </summary>
		/// <value>The layout root.</value>
		public Grid LayoutRoot
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the minimize button.
		/// </summary>
		/// <value>The minimize button.</value>
		public Button MinimizeButton
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the maximize button.
		/// </summary>
		/// <value>The maximize button.</value>
		public Button MaximizeButton
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the restore button.
		/// </summary>
		/// <value>The restore button.</value>
		public Button RestoreButton
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the close button.
		/// </summary>
		/// <value>The close button.</value>
		public Button CloseButton
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the header bar.
		/// </summary>
		/// <value>The header bar.</value>
		public Grid HeaderBar
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the header title bar.
		/// </summary>
		/// <value>The type of the header title bar.</value>
		public Grid HeaderTitleBar
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the window height before maximizing.
		/// </summary>
		public double HeightBeforeMaximize
		{
			// Refreshed on every size change while Normal, so it holds the last normal size.
			get;
			private set;
		}

		/// <summary>
		/// Gets the window width before maximizing.
		/// </summary>
		public double WidthBeforeMaximize
		{
			get;
			private set;
		}

		/// <summary>
		/// State before the latest change. It is written last in OnStateChanged, so the next change
		/// can compare against it.
		/// </summary>
		public WindowState PreviousState
		{
			get;
			private set;
		}

		static SWWindow()
		{
			// Makes WPF look up the theme style keyed by SWWindow, so such a style has to exist
			// for the window to get a template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SWWindow), new FrameworkPropertyMetadata(typeof(SWWindow)));
		}

		private HwndSource _hwndSource;

		/// <summary>
		/// Triggered when mousedown and move
		/// </summary>
		private bool isMouseButtonDown, isManualDrag;
		/// <summary>
		/// mouseDownPosition is in window coordinates. positionBeforeDrag is Left/Top taken when a
		/// header drag starts.
		/// </summary>
		private Point mouseDownPosition, positionBeforeDrag;
		/// <summary>
		/// Working-area size of the last seen monitor in device pixels: X holds the width, Y the
		/// height.
		/// </summary>
		private Point previousScreenBounds;

		public SWWindow()
		{
			double dWndDIP = SystemHelper.GetCurrentDPIScaleFactor();
			Screen CurrentMonitor = Screen.FromHandle(new WindowInteropHelper(this).Handle);

			this.SizeChanged += OnSizeChanged;
			this.StateChanged += OnStateChanged;
			this.Loaded += OnLoaded;
			// Caps the height at the working area plus 8 device pixels above and below, in DIPs.
			// Example: 1040 px at 144 dpi gives (1040 + 16) / 1.5 = 704.
			this.MaxHeight = (CurrentMonitor.WorkingArea.Height + 2 * 8) / dWndDIP;

			Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
			// The static event would otherwise keep a closed window alive and still refresh it.
			this.Closed += (sender, e) => Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;

			// Registered with handledEventsToo, so the drag flags are cleared even when a child
			// marks the release handled.
			this.AddHandler(Window.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseButtonUp), true);
			this.AddHandler(Window.MouseMoveEvent, new MouseEventHandler(OnMouseMove));
			this.Closing += SWWindow_Closing;
		}
        /// <summary>
        /// The override of the closing method
        /// </summary>
        /// <param name="sender">Payload</param>
        /// <param name="e">Event arguments</param>
        private void SWWindow_Closing(object sender, CancelEventArgs e)
        {
			// Returning true from OnWindowClosing cancels the close.
			e.Cancel = OnWindowClosing();
        }

        /// <summary>
        /// Gets the required template child.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="childName">Name of the child.</param>
        /// <returns></returns>
        public T GetRequiredTemplateChild<T>(string childName) where T : DependencyObject
		{
			// GetTemplateChild returns null for an unknown name, so the result can be null. A part
			// of another type throws InvalidCastException.
			return (T)base.GetTemplateChild(childName);
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			this.WindowRoot = GetRequiredTemplateChild<Grid>("WindowRoot");
			this.LayoutRoot = GetRequiredTemplateChild<Grid>("LayoutRoot");
			this.MinimizeButton = GetRequiredTemplateChild<Button>("MinimizeButton");
			this.MaximizeButton = GetRequiredTemplateChild<Button>("MaximizeButton");
			this.RestoreButton = GetRequiredTemplateChild<Button>("RestoreButton");
			this.CloseButton = GetRequiredTemplateChild<Button>("CloseButton");
			this.HeaderBar = GetRequiredTemplateChild<Grid>("PART_HeaderBar");
			this.HeaderTitleBar = GetRequiredTemplateChild<Grid>("WndTitleLayout");

			// A window that is already maximized when the template arrives gets its margin here.
			if (this.LayoutRoot != null && this.WindowState == WindowState.Maximized)
			{
				this.LayoutRoot.Margin = GetDefaultMarginForDpi();
			}

			if (this.CloseButton != null)
			{
				this.CloseButton.Click += CloseButton_Click;
			}

			if (this.MinimizeButton != null)
			{
				this.MinimizeButton.Click += MinimizeButton_Click;
			}

			if (this.RestoreButton != null)
			{
				this.RestoreButton.Click += RestoreButton_Click;
			}

			if (this.MaximizeButton != null)
			{
				this.MaximizeButton.Click += MaximizeButton_Click;
			}

			if (this.HeaderBar != null)
			{
				this.HeaderBar.AddHandler(Grid.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnHeaderBarMouseLeftButtonDown));
				this.HeaderBar.AddHandler(Grid.MouseRightButtonUpEvent, new MouseButtonEventHandler((sender, e) => OpenSystemContextMenu(e)));
			}

			base.OnApplyTemplate();
		}

		/// <summary>
		/// Hooks the source initialized event.
		/// </summary>
		protected override void OnInitialized(EventArgs e)
		{
			try
			{
				// Hooked before base.OnInitialized runs.
				base.SourceInitialized += OnSourceInitialized;

				base.OnInitialized(e);
			}
			catch { }
		}

		/// <summary>
		/// Raises when the window header bar receives a mouse left button down event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnHeaderBarMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Ignore further header presses while a restore-drag from maximized is under way.
			if (this.isManualDrag)
			{
				return;
			}

			Point cur_pos = e.GetPosition(this);

			// Check for double click
			if (e.ClickCount == 2 && ResizeMode == ResizeMode.CanResize)
			{
				this.ToggleWindowState();
				return;
			}

			// Check if maximized, set the flag to calculate the new window position during maximize
			if (WindowState == WindowState.Maximized)
			{
				// DragMove is not used while maximized. OnMouseMove restores the window and moves
				// it once the pointer actually travels.
				this.isMouseButtonDown = true;
				this.mouseDownPosition = cur_pos;
				return;
			}

			try
			{
				// Lets OnStateChanged tell a maximize that follows a drag which did not move the
				// window.
				this.positionBeforeDrag = new Point(Left, Top);
				this.DragMove();
			}
			catch
			{ }
		}


		/// <summary>
		/// 双击最大化
		/// </summary>
		protected void ToggleWindowState()
		{
			// Normal or Minimized both go to Maximized, and only Maximized goes to Normal.
			if (this.WindowState != WindowState.Maximized)
			{
				this.WindowState = WindowState.Maximized;
			}
			else
			{
				this.WindowState = WindowState.Normal;
			}
		}


		/// <summary>
		/// Triggered when the maximize button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MaximizeButton_Click(object sender, RoutedEventArgs e)
		{
			this.ToggleWindowState();
		}

		/// <summary>
		/// Triggered when the restore button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RestoreButton_Click(object sender, RoutedEventArgs e)
		{
			this.ToggleWindowState();
		}

		/// <summary>
		/// Triggered when the minimize button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MinimizeButton_Click(object sender, RoutedEventArgs e)
		{
			this.OnMinimizeButtonClicked();
		}

		/// <summary>
		/// Triggered when the close button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			this.OnCloseButtonClicked();
		}

		/// <summary>
		/// Closes the window; override to change the close button behavior.
		/// </summary>
		protected virtual void OnCloseButtonClicked()
		{
			this.Close();
		}

		/// <summary>
		/// Minimizes the window; override to change the minimize button behavior.
		/// </summary>
		protected virtual void OnMinimizeButtonClicked()
		{
			this.WindowState = WindowState.Minimized;
		}

		/// <summary>
		/// Provides an entry point to cancel closing the window.
		/// </summary>
		protected virtual bool OnWindowClosing()
		{
			// Default never cancels. Override and return true to keep the window open.
			return false;
		}
		/// <summary>
		/// Triggered when the window source is initialized.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSourceInitialized(object sender, EventArgs e)
		{
			_hwndSource = (HwndSource)PresentationSource.FromVisual(this);
		}


		/// <summary>
		///最大化后按钮
		/// </summary>
		/// <param name="maximizeButtonVisibility"></param>
		/// <param name="reverseMaximizeButtonVisibility"></param>
		private void SetMaximizeButtonsVisibility(Visibility maximizeButtonVisibility, Visibility reverseMaximizeButtonVisibility)
		{
			if (this.MaximizeButton != null)
			{
				this.MaximizeButton.Visibility = maximizeButtonVisibility;
			}
			if (this.RestoreButton != null)
			{
				this.RestoreButton.Visibility = reverseMaximizeButtonVisibility;
			}
		}

		/// <summary>
		/// Show system context menu.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void OpenSystemContextMenu(MouseButtonEventArgs e)
		{
			Point position = e.GetPosition(this);
			Point screen = PointToScreen(position);

			int captionHeight = 36;
			if (position.Y < captionHeight)
			{
				IntPtr hWnd = new WindowInteropHelper(this).Handle;
				IntPtr systemMenu = NativeUtils.GetSystemMenu(hWnd, false);

				// Disable Maximize Item
				if (this.WindowState != WindowState.Maximized)
				{
					NativeUtils.EnableMenuItem(systemMenu, 61488u, 0u);
				}
				else
				{
					// grayed
					NativeUtils.EnableMenuItem(systemMenu, 61488u, 1u);
				}

				int command = NativeUtils.TrackPopupMenuEx(systemMenu, NativeUtils.TPM_LEFTALIGN | NativeUtils.TPM_RETURNCMD, Convert.ToInt32(screen.X + 2), Convert.ToInt32(screen.Y + 2), hWnd, IntPtr.Zero);
				if (command != 0)
				{
					NativeUtils.PostMessage(hWnd, 274u, new IntPtr(command), IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Gets or sets the window controls grid background.
		/// </summary>
		/// <value>The window controls grid background.</value>
		public SolidColorBrush WindowControlsGridBackground
		{
			get { return (SolidColorBrush)this.GetValue(WindowControlsGridBackgroundProperty); }
			set { this.SetValue(WindowControlsGridBackgroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the height of the title bar.
		/// </summary>
		/// <value>The height of the title bar.</value>
		public double TitleBarHeight
		{
			get { return (double)this.GetValue(TitleBarHeightProperty); }
			set { this.SetValue(TitleBarHeightProperty, value); }
		}

		/// <summary>
		/// Gets the default margin for the current dpi. (Mostly for borderless fullscreen)
		/// </summary>
		/// <returns></returns>
		protected virtual Thickness GetDefaultMarginForDpi()
		{
			// Margin for a maximized borderless window. 120/144/168/192/240 dpi are
			// 125%/150%/175%/200%/250% of 96. Any other dpi, including 96, gets 8 on all sides.
			int dpi = SystemHelper.GetCurrentDPI();

			// apply adjustment to prevent overflow
			Thickness defaultMargin = new Thickness(8);
			if (dpi == 120)
			{
				defaultMargin = new Thickness(7, 7, 4, 5);
			}
			else if (dpi == 144)
			{
				defaultMargin = new Thickness(7, 7, 3, 1);
			}
			else if (dpi == 168)
			{
				defaultMargin = new Thickness(6, 6, 2, 0);
			}
			else if (dpi == 192)
			{
				defaultMargin = new Thickness(6, 6, 0, 0);
			}
			else if (dpi == 240)
			{
				defaultMargin = new Thickness(6, 6, 0, 0);
			}

			return defaultMargin;
		}

		/// <summary>
		/// Gets the default margin for the current dpi. (Mostly for borderless fullscreen)
		/// </summary>
		/// <returns></returns>
		protected virtual Thickness GetFromMinimizedMarginForDpi()
		{
			// Margin used instead when maximizing from Minimized, or when Left/Top still equal the
			// last drag start.
			int dpi = SystemHelper.GetCurrentDPI();

			// apply adjustment to prevent overflow
			Thickness defaultMargin = new Thickness(7, 7, 5, 7);
			if (dpi == 120)
			{
				defaultMargin = new Thickness(6, 6, 4, 6);
			}
			else if (dpi == 144)
			{
				defaultMargin = new Thickness(7, 7, 4, 4);
			}
			else if (dpi == 168)
			{
				defaultMargin = new Thickness(6, 6, 2, 2);
			}
			else if (dpi == 192)
			{
				defaultMargin = new Thickness(6, 6, 2, 2);
			}
			else if (dpi == 240)
			{
				defaultMargin = new Thickness(6, 6, 0, 0);
			}

			return defaultMargin;
		}

		/// <summary>
		/// Triggered when the Window first loaded.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			Screen CurrentMonitor = Screen.FromHandle(new WindowInteropHelper(this).Handle);
			// Baseline for OnSizeChanged, so a later size event can detect a change in the
			// monitor's working area.
			this.previousScreenBounds = new Point(CurrentMonitor.WorkingArea.Width, CurrentMonitor.WorkingArea.Height);
		}

		/// <summary>
		/// Triggered when the system display settings has changed.
		/// </summary>
		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			// Stores the new working area before re-maximizing, so the SizeChanged events caused
			// by that do not refresh again.
			Screen CurrentMonitor = Screen.FromHandle(new WindowInteropHelper(this).Handle);
			this.previousScreenBounds = new Point(CurrentMonitor.WorkingArea.Width, CurrentMonitor.WorkingArea.Height);

			RefreshWindowState();
		}

		/// <summary>
		/// Triggered when the window size changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Only Normal sizes are kept. Restore-dragging uses WidthBeforeMaximize.
			if (WindowState == WindowState.Normal)
			{
				// update with the latest actualized window height/width
				this.HeightBeforeMaximize = this.ActualHeight;
				this.WidthBeforeMaximize = this.ActualWidth;
			}
			else if (WindowState == WindowState.Maximized)
			{
				// check if the current monitor resolution is different from previous, then refresh
				Screen CurrentMonitor = Screen.FromHandle(new WindowInteropHelper(this).Handle);
				// Refresh only when the working area really changed, so the re-maximize inside
				// RefreshWindowState does not repeat.
				if (this.previousScreenBounds.X != CurrentMonitor.WorkingArea.Width || this.previousScreenBounds.Y != CurrentMonitor.WorkingArea.Height)
				{
					this.previousScreenBounds = new Point(CurrentMonitor.WorkingArea.Width, CurrentMonitor.WorkingArea.Height);
					RefreshWindowState();
				}
			}
		}

		/// <summary>
		/// Occurs when window state property changed.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnStateChanged(object sender, EventArgs e)
		{
            Screen CurrentMonitor = Screen.FromHandle(new WindowInteropHelper(this).Handle);
			Thickness defaultMargin = new Thickness(0);
			if (WindowState != WindowState.Maximized)
			{
				double dWndDIP = SystemHelper.GetCurrentDPIScaleFactor();

				// The cap is recomputed for the current monitor and scale each time the window
				// leaves Maximized.
				this.MaxHeight = (CurrentMonitor.WorkingArea.Height + 2 * 8) / dWndDIP;
				this.MaxWidth = double.PositiveInfinity;

				SetMaximizeButtonsVisibility(Visibility.Visible, Visibility.Collapsed);
			}
			else
			{
				// The default margin is used unless the next check picks the other table.
				defaultMargin = GetDefaultMarginForDpi();

				if (this.PreviousState == WindowState.Minimized || (this.Left == positionBeforeDrag.X && this.Top == positionBeforeDrag.Y))
				{
					defaultMargin = GetFromMinimizedMarginForDpi();
				}

				SetMaximizeButtonsVisibility(Visibility.Collapsed, Visibility.Visible);
			}

			// Runs for every state, so leaving Maximized resets the margin to 0.
			if (this.LayoutRoot != null)
			{
				this.LayoutRoot.Margin = defaultMargin;
			}

			this.PreviousState = WindowState;
		}

		/// <summary>
		/// Triggered when window mouse is moved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Calculate for new windows position when restoring from maximized mode
			if (isMouseButtonDown)
			{
				// Only active after a header press while maximized. Small jitters of 1 DIP or less
				// are ignored.
				double dWndDIP = SystemHelper.GetCurrentDPIScaleFactor();

				Point cur_pos = e.GetPosition(this);
				Point screen_pos = PointToScreen(cur_pos);
				double distanceX = mouseDownPosition.X - cur_pos.X;
				double distanceY = mouseDownPosition.Y - cur_pos.Y;
				// Triggered if current mouse position is far away from mouse down position
				if (Math.Sqrt(Math.Pow(distanceX, 2) + Math.Pow(distanceY, 2)) > 1)
				{
					double x = mouseDownPosition.X;

					// A press at or past an edge anchors the pointer to that edge of the restored
					// width.
					if (mouseDownPosition.X <= 0)
					{
						x = 0;
					}
					else if (mouseDownPosition.X >= ActualWidth)
					{
						x = this.WidthBeforeMaximize;
					}
					if (this.WindowState == WindowState.Maximized)
					{
						// The window is restored and placed so the pointer keeps its grab point.
						// Capturing the mouse keeps move and release events coming once the
						// pointer leaves the window.
						ToggleWindowState();
						Top = screen_pos.Y / dWndDIP - cur_pos.Y;
						Left = screen_pos.X / dWndDIP - x;
						this.CaptureMouse();
					}
					// Until release, every move repositions the window by hand, and header presses
					// are ignored.
					isManualDrag = true;
					Top = screen_pos.Y / dWndDIP - mouseDownPosition.Y;
					Left = screen_pos.X / dWndDIP - x;
				}
			}
		}

		/// <summary>
		/// Triggered when window mouse button is being up.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Ends any restore-drag and releases the capture taken in OnMouseMove.
			this.isMouseButtonDown = false;
			this.isManualDrag = false;
			this.ReleaseMouseCapture();
		}

		private void RefreshWindowState()
		{
			if (WindowState == WindowState.Maximized)
			{
				// Leaving and re-entering Maximized makes the window take the new monitor bounds,
				// and OnStateChanged reapplies the margin and buttons.
				this.ToggleWindowState();
				this.ToggleWindowState();
			}
		}
	}
}
