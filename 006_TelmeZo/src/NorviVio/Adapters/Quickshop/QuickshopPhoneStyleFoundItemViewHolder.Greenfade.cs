using Android.Graphics;

namespace NorviVio.Adapters.Quickshop
{
    public partial class QuickshopPhoneStyleFoundItemViewHolder
    {
        private const int GreenfadeDurationMs = 1000;

        /// <summary>
        /// Confirms a size choice: the row shows the chosen size on a green background, which
        /// fades back to clear after a second.
        /// </summary>
        private void Greenfade(string sizeName)
        {
            SelectedSizeTextView.Text = sizeName;
            ItemView.SetBackgroundColor(Color.Argb(255, 220, 240, 220));
            ItemView.PostDelayed(() => ItemView.SetBackgroundColor(Color.Transparent), GreenfadeDurationMs);
        }
    }
}
