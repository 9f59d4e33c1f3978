/*
 * A reply to a review: the responder's name, the date and the text.
 */
using System;

namespace TelmeZo.Models
{
    public class ReviewClientResponse
    {
        public string Name { get; set; }

        public DateTime Date { get; set; }

        public string Response { get; set; }

    }
}
