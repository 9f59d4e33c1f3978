/*
 * Gets and sets the camera torch mode, and saves raw image bytes to the camera roll.
 */
using TelmeZo.Enumerations;

namespace TelmeZo
{
    public interface IPhotoService
    {
        void SetTorchMode(TorchMode mode);
        TorchMode GetTorchMode();
        void SaveImageToCameraRoll(byte[] image);
    }
}
