/*
 * Checks each join form on the fixed Person and Address lists. Every test runs one join with the
 * same key selectors and the Row selector, then compares the whole output, order included, to the
 * expected (name, street) tuples. The expected orders follow from the driving sequence: persons
 * for the left forms, addresses for the right forms.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// In namespace Joins so that the project's LeftJoin and RightJoin are called, not .NET 10's.
namespace Joins
{
    public class JoinTests
    {
        /// <summary>
        /// Built once and shared by all tests; none of the joins change the lists.
        /// </summary>
        private static readonly List<Person> Persons = Person.BuiltPersons();
        private static readonly List<Address> Addresses = Address.BuiltAddresses();

        // A row as the result grid shows it; a missing side stays null here.
        private static (string, string) Row(Person p, Address a)
        {
            // The null-conditional reads are needed because the outer and excluding joins pass
            // null for the missing side, and plain member access would throw.
            return (p?.Name, a?.Street);
        }

        [Fact]
        public void InnerJoinKeepsOnlyMatchedPairs()
        {
            // Enumerable.Join gives the baseline: Tom, with IdAddress 9, and the addresses 4 and 5
            // have no partner and are dropped.
            var rows = Persons.Join(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            Assert.Equal(new[] { ("John", "Main Street 1"), ("Mary", "Oak Avenue 2"), ("Peter", "Oak Avenue 2"),
                                 ("Anna", "Pine Road 3"), ("Anna", "Elm Street 3") }, rows);
        }

        [Fact]
        public void LeftJoinKeepsEveryPerson()
        {
            var rows = Persons.LeftJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            // Tom comes last because the rows follow person order.
            Assert.Equal(new[] { ("John", "Main Street 1"), ("Mary", "Oak Avenue 2"), ("Peter", "Oak Avenue 2"),
                                 ("Anna", "Pine Road 3"), ("Anna", "Elm Street 3"), ("Tom", null) }, rows);
        }

        [Fact]
        public void RightJoinKeepsEveryAddress()
        {
            var rows = Persons.RightJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            // Rows follow address order, so Mary and Peter, who share Oak Avenue 2, appear in
            // person order, and the unmatched addresses close the list.
            Assert.Equal(new[] { ("John", "Main Street 1"), ("Mary", "Oak Avenue 2"), ("Peter", "Oak Avenue 2"),
                                 ("Anna", "Pine Road 3"), ("Anna", "Elm Street 3"),
                                 (null, "Lake Drive 4"), (null, "Hill Lane 5") }, rows);
        }

        [Fact]
        public void FullOuterJoinGivesEachMatchedPairOnceAndBothUnmatchedSides()
        {
            var rows = Persons.FullOuterJoinJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            // The left-join rows come first, then the addresses without a person.
            Assert.Equal(new[] { ("John", "Main Street 1"), ("Mary", "Oak Avenue 2"), ("Peter", "Oak Avenue 2"),
                                 ("Anna", "Pine Road 3"), ("Anna", "Elm Street 3"), ("Tom", null),
                                 (null, "Lake Drive 4"), (null, "Hill Lane 5") }, rows);
        }

        [Fact]
        public void LeftExcludingJoinKeepsOnlyUnmatchedPersons()
        {
            var rows = Persons.LeftExcludingJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            // The explicit array type is needed because a lone ("Tom", null) literal has no
            // natural type for new[] to infer.
            Assert.Equal(new (string, string)[] { ("Tom", null) }, rows);
        }

        [Fact]
        public void RightExcludingJoinKeepsOnlyUnmatchedAddresses()
        {
            var rows = Persons.RightExcludingJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            Assert.Equal(new (string, string)[] { (null, "Lake Drive 4"), (null, "Hill Lane 5") }, rows);
        }

        [Fact]
        public void OuterExcludingJoinKeepsBothUnmatchedSides()
        {
            var rows = Persons.FulltExcludingJoin(Addresses, p => p.IdAddress, a => a.IdAddress, Row);

            Assert.Equal(new (string, string)[] { ("Tom", null), (null, "Lake Drive 4"), (null, "Hill Lane 5") }, rows);
        }
    }
}
