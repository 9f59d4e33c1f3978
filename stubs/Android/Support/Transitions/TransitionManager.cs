// Stand-in for the pre-AndroidX Android.Support.Transitions.TransitionManager (the namespace is imported
// by the app): the AndroidX one under its old name.
using System;

namespace Android.Support.Transitions
{
	public partial class TransitionManager : AndroidX.Transitions.TransitionManager
	{
	}
}
