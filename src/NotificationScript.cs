using UnityEngine;

public class NotificationScript : MonoBehaviour
{
    public string[] Notifications;
    void Start()
    {
        // Cancel any existing and replace with a new notification that will repeat each day.
        LocalNotification.CancelNotification(1);
        // Id 1 is cancelled first so repeated launches do not stack copies. It first fires after
        // 3600 s, then every 24 h. Notifications must not be empty, or the index throws.
        LocalNotification.SendRepeatingNotification(1, 1 * 3600, 24 * 3600, Application.productName, Notifications[UnityEngine.Random.Range(0,Notifications.Length)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
    }

    void RegisterForNotif() { }
    void ScheduleNotification() { }

    void OnApplicationPause(bool isPause)
    {
    }
}
