public enum Feedback
{
	Up,
	Down,
	Disabled
}
