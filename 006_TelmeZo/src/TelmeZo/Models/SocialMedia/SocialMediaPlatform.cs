/*
 * Declares an enum whose six values each name a social media platform.
 */
namespace TelmeZo.Models.SocialMedia
{
    public enum SocialMediaPlatform
    {
        Facebook,
        Instagram,
        Pinterest,
        Twitter,
        Vkontakte,
        Youtube
    }
}
