/*
 * Binds a list of Department objects to an Android ExpandableListView. Each department is a group
 * row showing its upper-cased name, and each entry in its Categories is a child row showing that
 * category's name. Callers fill Departments, and the list view pulls counts and rows from it
 * through the overrides. Rows are inflated once and reused through convertView, and their text is
 * reset on every bind.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters
{
    class NavigationMenuAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Indexed directly by group position, and each entry's Categories by child position, so
        /// every department here is expected to carry a non-null Categories list.
        /// </summary>
        public List<Department> Departments { get; set; } = new List<Department>();

        private LayoutInflater inflator;

        private Context context;

        public NavigationMenuAdapter(Context context)
        {
            this.context = context;
            // Resolved once here and reused for every group and child row inflation below.
            this.inflator = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return 1;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return Departments[groupPosition].Categories.Count;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                // Inflating with attachToRoot false lets the list view attach the row itself while
                // still applying the parent's layout params.
                convertView = inflator.Inflate(Resource.Layout.departments_child_row, parent, false);
            }

            var title = convertView.FindViewById<TextView>(Resource.Id.departments_child_title);
            title.Text = Departments[groupPosition].Categories[childPosition].Name;

            return convertView;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return 1;
        }

        public override int GroupCount => Departments.Count;

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = inflator.Inflate(Resource.Layout.departments_group_header, parent, false);
            }
            var title = convertView.FindViewById<TextView>(Resource.Id.departments_group_title);
            // Group titles are shown upper-cased; the stored Name is left unchanged.
            title.Text = Departments[groupPosition].Name.ToUpper();

            return convertView;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
        
        public override bool HasStableIds => false;
    }
}
