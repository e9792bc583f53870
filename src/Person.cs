using System.Collections.Generic;

namespace Joins
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public int IdAddress { get; set; }

        // One row of each kind the joins tell apart: John has one address, Mary and Peter share
        // IdAddress 2, two addresses share Anna's 3, and no address has Tom's 9.
        public static List<Person> BuiltPersons()
        {
            return new List<Person>
            {
                new Person { Name = "John", Age = 30, IdAddress = 1 },
                new Person { Name = "Mary", Age = 25, IdAddress = 2 },
                new Person { Name = "Peter", Age = 41, IdAddress = 2 },
                new Person { Name = "Anna", Age = 35, IdAddress = 3 },
                new Person { Name = "Tom", Age = 52, IdAddress = 9 }
            };
        }

        // The My Solution trees use the object itself as a node header.
        public override string ToString()
        {
            return Name + " (" + Age + ")";
        }
    }
}
