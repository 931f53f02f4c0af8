/// <summary>
/// Defines integer-backed enums for video zone kinds, collection types, invite responses, match
/// send modes and types, photo sizes, connection states, time spans, turn-based match outcomes and
/// statuses, participant statuses, date-time picker modes, dialog results and gallery image
/// formats. Every member carries an explicit value, so converting an int to one of these types
/// selects by that value rather than by declaration order.
/// </summary>
public enum ADCVideoZoneType {
	None = 0,
	Interstitial = 1,
	V4VC = 2
}

public enum GK_CollectionType {
	/// <summary>
	/// Declared out of numeric order, so the default value 0 is FRIENDS, not GLOBAL.
	/// </summary>
	GLOBAL = 1,
	FRIENDS = 0
}

public enum GK_InviteRecipientResponse {
	Accepted = 0,
	Declined = 1,
	Failed = 2,
	Incompatible = 3,
	UnableToConnect = 4,
	NoAnswer = 5
}

public enum GK_MatchSendDataMode {
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GK_MatchType {
	TurnBased = 0,
	RealTime = 1
}

public enum GK_PhotoSize {
	GKPhotoSizeSmall = 0,
	GKPhotoSizeNormal = 1
}

public enum GK_PlayerConnectionState {
	Unknown = 0,
	Connected = 1,
	Disconnected = 2
}

public enum GK_TimeSpan {
	/// <summary>
	/// The default value 0 is TODAY, the last member listed.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GK_TurnBasedMatchOutcome {
	None = 0,
	Quit = 1,
	Won = 2,
	Lost = 3,
	Tied = 4,
	TimeExpired = 5,
	First = 6,
	Second = 7,
	Third = 8,
	Fourth = 9
}

public enum GK_TurnBasedMatchStatus {
	Unknown = 0,
	Open = 1,
	Ended = 2,
	Matching = 3
}

public enum GK_TurnBasedParticipantStatus {
	Unknown = 0,
	Invited = 1,
	Declined = 2,
	Matching = 3,
	Active = 4,
	Done = 5
}

public enum IOSDateTimePickerMode {
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountdownTimer = 4
}

public enum IOSDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4
}

public enum IOSGalleryLoadImageFormat {
	PNG = 0,
	JPEG = 1
}
