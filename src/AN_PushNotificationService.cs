/// <summary>
/// Three push notification services, numbered 0 to 2 by default.
/// </summary>
public enum AN_PushNotificationService {

	Google,
	OneSignal,
	Parse
}
