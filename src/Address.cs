using System.Collections.Generic;

namespace Joins
{
    public class Address
    {
        public int IdAddress { get; set; }
        public string Street { get; set; }

        // IdAddress 3 is held twice, and no person lives at 4 or 5.
        public static List<Address> BuiltAddresses()
        {
            return new List<Address>
            {
                new Address { IdAddress = 1, Street = "Main Street 1" },
                new Address { IdAddress = 2, Street = "Oak Avenue 2" },
                new Address { IdAddress = 3, Street = "Pine Road 3" },
                new Address { IdAddress = 3, Street = "Elm Street 3" },
                new Address { IdAddress = 4, Street = "Lake Drive 4" },
                new Address { IdAddress = 5, Street = "Hill Lane 5" }
            };
        }

        // The My Solution trees use the object itself as a node header.
        public override string ToString()
        {
            return IdAddress + " " + Street;
        }
    }
}
