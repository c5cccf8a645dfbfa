/*
 * Console demo whose printed lines are fixed by ApplicationHelperTests: a mapped person, the
 * output of a shell command and the version of the entry assembly.
 */
using System;
using ClassHelper;

namespace Example
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
    }

    public class PersonView
    {
        public string Name { get; set; }
        public string Age { get; set; }
    }

    /// <summary>
    /// MapperHelper finds this profile because it lives in the entry assembly.
    /// </summary>
    public class PersonProfile : ProfileHelper
    {
        public PersonProfile()
        {
            CreateMap<Person, PersonView>();
        }
    }

    public class Program
    {
        public static void Main()
        {
            // Age goes from int to string here, so the mapping registered in PersonProfile has to
            // convert between those types.
            var view = new Person { Name = "Lan", Age = 30 }.Map<Person, PersonView>();
            Console.WriteLine($"Mapped: {view.Name}, {view.Age}");

            "Example started".Log();

            var output = new CommandExecuteHelper().Execute("echo hello", out _, 0);
            Console.WriteLine($"Command: {output}");

            Console.WriteLine($"Entry version: {ApplicationHelper.GetEntryVersion()}");
        }
    }
}
