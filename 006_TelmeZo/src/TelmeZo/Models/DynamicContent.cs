/*
 * A content block identified by Id, holding a list of name and value properties.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class DynamicContent
    {
        public string Id { get; set; }
        public List<Property> Properties { get; set; }
    }
}
