/*
 * Shows two in-memory lists, people and addresses, in grids, and on a button click runs the join
 * chosen in a combo box and shows its rows in a third grid. The constructor fills both collections
 * once. The click handler reads them and matches a person's IdAddress against an address's
 * IdAddress, then flattens each pair into a row, with -1 or "Null-Value" wherever a side may be
 * null. The "MySolution" choice instead builds two trees, people over their addresses and
 * addresses over their people, and opens a popup to show them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace Joins
{
    /// <summary>
    /// Interaction logic for Main.xaml
    /// </summary>
    public partial class Main : Window
    {
        /// <summary>
        /// Built once in the constructor and bound to dgPersons. Every join reads its contents at
        /// click time, so any change to it shows in the next run.
        /// </summary>
        private ObservableCollection<Person> Persons;
        private ObservableCollection<Address> Addresses;
        public Main()
        {
            InitializeComponent();
            // The built people are copied into an ObservableCollection so that dgPersons, which
            // uses it as its ItemsSource, can follow later changes.
            Persons = new ObservableCollection<Person>(Person.BuiltPersons());
            dgPersons.ItemsSource = Persons;

            // Filled the same way as Persons. Addresses is the inner side of every join except the
            // second GroupJoin in "MySolution".
            Addresses = new ObservableCollection<Address>(Address.BuiltAddresses());
            dgAddresses.ItemsSource = Addresses;
        }

        /// <summary>
        /// Picks the query by the Name of the selected ComboBoxItem and replaces
        /// dgResult.ItemsSource with a materialised list. A Name that matches no case does nothing.
        /// </summary>
        private void btExecute_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected there is no Name to switch on, so the click is ignored.
            if (cmbOptions.SelectedItem == null)
                return;

            // Each item must be a ComboBoxItem or the cast throws. Each case label must equal its
            // item's Name exactly, spelling included, or that option silently does nothing.
            switch(((ComboBoxItem)cmbOptions.SelectedItem).Name)
            {
                case "InnerJoin":
                    // Join yields one row for each person and address pair with equal IdAddress.
                    // For example, a person with IdAddress 3 and two addresses with IdAddress 3
                    // give two rows, and a person with no matching address gives none. Both sides
                    // are therefore never null here, so the projection has no guards.
                    var result1 = Persons.Join(Addresses,
                                                  p => p.IdAddress,
                                                  a => a.IdAddress,
                                                  (p, a) => new { MyPerson = p, MyAddress = a })
                                                  .Select(a => new { Name = a.MyPerson.Name,
                                                                     Age = a.MyPerson.Age,
                                                                     PersonIdAddress = a.MyPerson.IdAddress,
                                                                     AddressIdAddress = a.MyAddress.IdAddress,
                                                                     Street = a.MyAddress.Street }).ToList();

                    // ToList has already run the query, so the grid holds a snapshot and is not
                    // tied to later changes in Persons or Addresses.
                    dgResult.ItemsSource = result1;

                    break;
                case "LeftJoin":
                    // Only the address side is guarded, so this projection expects MyPerson always
                    // set and MyAddress possibly null. A null address is shown as IdAddress -1 and
                    // Street "Null-Value".
                    var result2 = Persons.LeftJoin(Addresses,
                                                  p => p.IdAddress,
                                                  a => a.IdAddress,
                                                  (p, a) => new { MyPerson = p, MyAddress = a })
                                                  .Select(a => new { Name = a.MyPerson.Name,
                                                                     Age = a.MyPerson.Age,
                                                                     PersonIdAddress = a.MyPerson.IdAddress,
                                                                     AddressIdAddress = a.MyAddress != null ? a.MyAddress.IdAddress : -1,
                                                                     Street = a.MyAddress != null ? a.MyAddress.Street : "Null-Value" }).ToList();
                    dgResult.ItemsSource = result2;
                    break;
                case "RightJoin":
                    // Mirror of the left case: MyPerson may be null and is shown as "Null-Value"
                    // and -1, while MyAddress is read without a check.
                    var result3 = Persons.RightJoin(Addresses,
                                          p => p.IdAddress,
                                          a => a.IdAddress,
                                          (p, a) => new { MyPerson = p, MyAddress = a })
                                          .Select(a => new { Name = a.MyPerson != null ? a.MyPerson.Name : "Null-Value",
                                                             Age = a.MyPerson != null ? a.MyPerson.Age : -1,
                                                             PersonIdAddress = a.MyPerson != null ? a.MyPerson.IdAddress : -1,
                                                             AddressIdAddress = a.MyAddress.IdAddress,
                                                             Street = a.MyAddress.Street }).ToList();

                    dgResult.ItemsSource = result3;
                    break;
                case "FullOuterJoin":
                    // Both sides may be null here, so every field has a fallback. A row with
                    // neither side set would show -1 and "Null-Value" throughout.
                    var result4 = Persons.FullOuterJoinJoin(Addresses,
                                          p => p.IdAddress,
                                          a => a.IdAddress,
                                          (p, a) => new { MyPerson = p, MyAddress = a })
                                          .Select(a => new { Name = a.MyPerson != null ? a.MyPerson.Name : "Null-Value",
                                                             Age = a.MyPerson != null ? a.MyPerson.Age : -1,
                                                             PersonIdAddress = a.MyPerson != null ? a.MyPerson.IdAddress : -1,
                                                             AddressIdAddress = a.MyAddress != null ? a.MyAddress.IdAddress : -1,
                                                             Street = a.MyAddress != null ? a.MyAddress.Street : "Null-Value" }).ToList();

                    dgResult.ItemsSource = result4;
                    break;
                case "LeftExcludingJoin":
                    // Same projection as the left case. The person is read directly and the
                    // address falls back to -1 and "Null-Value".
                    var result5 = Persons.LeftExcludingJoin(Addresses,
                                                  p => p.IdAddress,
                                                  a => a.IdAddress,
                                                  (p, a) => new { MyPerson = p, MyAddress = a })
                                                  .Select(a => new { Name = a.MyPerson.Name,
                                                                     Age = a.MyPerson.Age,
                                                                     PersonIdAddress = a.MyPerson.IdAddress,
                                                                     AddressIdAddress = a.MyAddress != null ? a.MyAddress.IdAddress : -1,
                                                                     Street = a.MyAddress != null ? a.MyAddress.Street : "Null-Value" }).ToList();
                    dgResult.ItemsSource = result5;
                    break;
                // Same projection as the right case: the person side is guarded and the address
                // side is read directly.
                case "RightExludingJoin":
                    var result6 = Persons.RightExcludingJoin(Addresses,
                                                  p => p.IdAddress,
                                                  a => a.IdAddress,
                                                  (p, a) => new { MyPerson = p, MyAddress = a })
                                                  .Select(a => new { Name = a.MyPerson != null ? a.MyPerson.Name : "Null-Value",
                                                                     Age = a.MyPerson != null ? a.MyPerson.Age : -1,
                                                                     PersonIdAddress = a.MyPerson != null ? a.MyPerson.IdAddress : -1,
                                                                     AddressIdAddress = a.MyAddress.IdAddress,
                                                                     Street = a.MyAddress.Street }).ToList();

                    dgResult.ItemsSource = result6;
                    break;
                case "OuterExcludingJoin":
                    // Guards both sides like the full outer case, since a row may carry only a
                    // person or only an address.
                    var result7 = Persons.FulltExcludingJoin(Addresses,
                                                  p => p.IdAddress,
                                                  a => a.IdAddress,
                                                  (p, a) => new { MyPerson = p, MyAddress = a })
                                                  .Select(a => new { Name = a.MyPerson != null ? a.MyPerson.Name : "Null-Value",
                                                                     Age = a.MyPerson != null ? a.MyPerson.Age : -1,
                                                                     PersonIdAddress = a.MyPerson != null ? a.MyPerson.IdAddress : -1,
                                                                     AddressIdAddress = a.MyAddress != null ? a.MyAddress.IdAddress : -1,
                                                                     Street = a.MyAddress != null ? a.MyAddress.Street : "Null-Value" }).ToList();

                    dgResult.ItemsSource = result7;
                    break;
                case "MySolution":
                    // Both trees are emptied first so repeated clicks rebuild them instead of
                    // appending duplicate nodes.
                    treePersons.Items.Clear();
                    treeAddresses.Items.Clear();

                    // GroupJoin gives exactly one entry per person, in Persons order, with a
                    // possibly empty list of matching addresses. Every person therefore appears as
                    // a parent node, even with no children.
                    var result8 = Persons.GroupJoin(Addresses,
                                         p => p.IdAddress,
                                         a => a.IdAddress,
                                         (p, a) => new { MyPerson = p, Addresses = a.ToList() })
                                         .ToList();

                    TreeViewItem tviParent, tviChild;
                    // The Person object itself is the header, so how the node reads depends on how
                    // WPF displays that object. tviParent and tviChild are reused by both tree
                    // loops.
                    foreach(var per in result8)
                    {
                        tviParent = new TreeViewItem
                        {
                            Header = per.MyPerson
                        };
                        treePersons.Items.Add(tviParent);
                        // One grey child node is added for each matching address. None are added
                        // when the list is empty.
                        foreach(Address add in per.Addresses)
                        {
                            tviChild = new TreeViewItem
                            {
                                Header = add,
                                Background = Brushes.Gainsboro
                            };
                            tviParent.Items.Add(tviChild);
                        }
                        
                    }
                    // The same grouping in reverse: one entry per address, each with every person
                    // whose IdAddress equals it, possibly none.
                    var result9 = Addresses.GroupJoin(Persons,
                                         a => a.IdAddress,
                                         p => p.IdAddress,
                                         (a, p) => new { MyAddress = a, Persons = p.ToList() })
                                         .ToList();
                    foreach (var loAdd in result9)
                    {
                        tviParent = new TreeViewItem
                        {
                            Header = loAdd.MyAddress
                        };
                        treeAddresses.Items.Add(tviParent);
                        foreach (Person pers in loAdd.Persons)
                        {
                            tviChild = new TreeViewItem
                            {
                                Header = pers,
                                Background = Brushes.Gainsboro
                            };
                            tviParent.Items.Add(tviChild);
                        }

                    }
                    // Opened only after both trees are fully built, so the popup shows complete
                    // data.
                    popUpSolution.IsOpen = true;

                    break;
            }
        }
       
    }
}
