public enum BuildTrackMode
{
	NONE = 0,
	Normal = NONE,
	TRACK = 1,
	Enabled = TRACK
}
