/*
 * Orders leaderboard rows in a ListView by the integer in one column, descending by default, and
 * breaks ties with tiebreaker values cached per participant name. updateHashtable must be called
 * with the current participants before sorting so the cache holds their tiebreakers. Compare then
 * looks rows up by the name parsed from each row's first text. Order flips the sign of the result,
 * and any order other than Ascending or Descending makes every pair equal.
 */
namespace KotHBot
{
    using System.Windows.Forms;
    using System.Collections;

    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;

        /// <summary>
        /// Maps each participant name to a tiebreaker int; entries are added or overwritten here,
        /// never removed.
        /// </summary>
        private Hashtable hash;
        private MainWindow mw;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter(MainWindow m)
        {
            // Initialize the column to '1'
            ColumnToSort = 1;

            // Initialize the sort order to 'descending'
            OrderOfSort = SortOrder.Descending;
            mw = m;

            // Initialize the hashtable, needed for tiebreaking sort
            hash = new Hashtable();
        }


        /// <summary>
        /// This method updates the hashtable with new tiebreaker values.
        /// </summary>
        /// <param name="participants"></param>
        public void updateHashtable(System.Collections.Generic.List<Person> participants)
        {
            foreach (Person person in participants)
            {
                // Indexer assignment overwrites an existing name instead of throwing on duplicates
                // as Add would.
                hash[person.Name] = person.KothResults.Tiebreaker;
            }
        }


        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the numeric values of the sort column, using the tiebreaker values when they are equal.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is earlier in the sort order than 'y', and positive if 'x' is later in the sort order than 'y'.</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // Both cells must parse as integers or int.Parse throws; scores 7 and 5 give 2, so x
            // sorts after y in ascending order.
            compareResult = (int.Parse(listviewX.SubItems[ColumnToSort].Text) - int.Parse(listviewY.SubItems[ColumnToSort].Text));

            if (compareResult == 0)
            {
                 try
                {
                    // A name missing from the cache yields null and the unboxing cast then throws,
                    // which the catch turns into a tie; the same happens if Util.parseName throws.
                    compareResult = (int) hash[Util.parseName(listviewX.Text)] - (int)hash[Util.parseName(listviewY.Text)];
                }
                catch
                {
                    compareResult = 0;
                }
            }

            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '1').
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
                // Column 0 is mapped to 1, since Compare treats the row's first text as a name
                // rather than a number.
                if (value == 0)
                { ColumnToSort = 1; }
            }
            get
            {
                return ColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }

}
