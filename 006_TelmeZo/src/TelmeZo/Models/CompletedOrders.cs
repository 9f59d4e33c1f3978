/*
 * Holds a completed order count and whether a rating was already requested.
 */
namespace TelmeZo.Models
{
	public class CompletedOrders
	{
		public int OrdersCompleted { get; set; }
		public bool RatingAlreadyRequested { get; set; }
	}
}
