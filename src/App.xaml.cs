/*
 * Sets up the phone application. The constructor registers the unhandled-exception handler, loads
 * the XAML, and creates the root frame. When a debugger is attached, it also turns on the
 * frame-rate counter and disables idle detection. The frame is not made the RootVisual at
 * creation; that happens on the frame's first Navigated event, whose handler then unsubscribes
 * itself. The lifecycle handlers are empty. Navigation failures and unhandled exceptions only
 * break into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace 个人所得税
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }      

        // 构造函数
        public App()
        {
            // 全局处理未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();

            // 如果调试器是已连接的，则显示当前帧的可视区域分析。
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // 在刷新除 GPU 密集型方案外的每个帧时，显示当前帧速率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 在应用程序处于闲置状态时禁用屏幕锁定(可在 UI 中检测)
                // 应仅在调试模式下使用(即，当 Visual studio 正在运行时)。
                // 不启用此功能用于发布应用程序(例如，提交到市场)。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }
        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被带入前台)时执行的代码
        // 此代码在首次启动应用程序时不执行。
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在应用程序停用时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without a debugger this handler does nothing and leaves e.Handled unset.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // 导航已失败；强行进入调试器
                System.Diagnostics.Debugger.Break();
            }
        }

        // 出现未处理的异常时要执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The exception is not marked handled here, with or without a debugger.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // 出现未经处理的异常；强行进入调试器
                System.Diagnostics.Debugger.Break();
            }
        }

        #region Phone application initialization

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请不要添加额外的代码到此方法
        private void InitializePhoneApplication()
        {
            // The flag turns a second call into a no-op, so only one frame is created and its
            // handlers are attached once.
            if (phoneApplicationInitialized)
                return;

            // 创建框架，但先不将它设置为 RootVisual；这允许闪屏
            // 屏幕保持活动状态，直至准备呈现应用程序。
            RootFrame = new PhoneApplicationFrame();
            // This is subscribed before any navigation, so the first completed navigation assigns
            // RootVisual.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保我们不再次运行此代码
            phoneApplicationInitialized = true;
        }

        // 请不要添加额外的代码到此方法
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 设置根视觉效果以允许应用程序呈现
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 删除此处理程序，因为不再需要
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
