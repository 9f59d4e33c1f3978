namespace TelmeZo.Enumerations.Braritra
{
    public enum AuthenticationOutcome
    {
        /// <summary>
        /// No open upgrade account attempt found
        /// </summary>
        OpenAttemptNotFound,

        /// <summary>
        /// URN has not been captured to allow options below  
        /// </summary>
        UrnMissing,

        /// <summary>
        /// Applicant has reached excessive internet attempts timeout for authentication
        /// </summary>
        InternetLockedOut,

        /// <summary>
        /// Applicant has reached the excessive Search Questions attempts within experian production API
        /// </summary>
        ConsentIsRequiredInOrderToContinue,

        /// <summary>
        /// Provided name, address and DOB fields are not enough to Authenticate Applicant
        /// </summary>
        NameAddressDobRequired,

        /// <summary>
        /// Unable to retrieve authentication questions because no address could be found
        /// client journey: Questions couldnt be shown because an address could not be found
        /// </summary>
        AddressNotFound,

        /// <summary>
        /// Questions returned for Authentication purposes
        /// </summary>
        AuthenticationQuestionsReturned,

        /// <summary>
        /// All insufficient quantity of questions are displayed 
        /// </summary>
        ResponseSentInForWrongQuestions,

        /// <summary>
        /// Unable to authenticate due to insufficient quantity of questions
        /// </summary>
        InsufficientQuestions,

        /// <summary>
        /// Unable to complete Identity Verification for that attempt
        /// client journey: Couldn&#39;t complete your identify verification
        /// </summary>
        AuthenticationUnsuccessful,

        /// <summary>
        /// Experian has authenticated the applicant successfully, security questions are required before continuing (vulnerable fraud payer)
        /// </summary>
        AuthenticationSuccessfulCaptureSq,

        /// <summary>
        /// Experian has authenticated the applicant successfully, security questions are not required before continuing (low flag fraud)
        /// </summary>
        AuthenticationSuccessfulNoSqCapture,

        /// <summary>
        /// Reached the limit of attempts to complete experian authentication
        /// Client Journey: Application is locked 
        /// </summary>
        ApplicantHasBeenLockedOut,

        /// <summary>
        /// Reached the limit of unfinished attempts to complete experian authentication
        /// Client Journey: This Authentication has been abandoned
        /// </summary>
        AbandonRecorded,

        /// <summary>
        /// Posted answers to authentication questions are not recognised for the attempt selected for authentication
        /// </summary>
        ResponseNotRecognised
    }
}
