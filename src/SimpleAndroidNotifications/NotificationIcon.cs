/*
 * The icons for Android notifications; only Bell is defined.
 */
namespace SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell
    }
}
