// Stand-in for Android.Speech.RecognizerIntent: the speech recognition intent's action and extras.
namespace Android.Speech
{
	public partial class RecognizerIntent : Java.Lang.Object
	{
		public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
		public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
		public const string ExtraResults = "android.speech.extra.RESULTS";
		public const string ExtraPrompt = "android.speech.extra.PROMPT";
		public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
		public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
		public const string LanguageModelFreeForm = "free_form";
	}
}
