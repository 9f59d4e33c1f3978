/*
 * Row kinds in a review list: header, customer review, or client reply.
 */
namespace TelmeZo.Enumerations
{
    public enum ReviewResponseType
    {
        Header,
        CustomerReview,
        ClientReply
    }
}
