/*
 * A single open-queue flag, which defaults to false.
 */
namespace Chat.Models
{
    public class WorkgroupQueueIsOpenResponse
    {
        public bool WorkgroupQueueIsOpen { get; set; }
    }
}
