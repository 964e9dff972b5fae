/*
 * Sets the database from the first argument, then asks for credentials until Authentication yields
 * a role or the tries run out.
 */
using System;
using DalvaTor;
using DalvaTor.Permission;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            DataAccess.DatabaseLogin = args[0];
            string Role = null;
            int LoginTry = 3;
            while (Role == null && LoginTry > 0)
            {
                Console.Write("Username: ");
                string Username = Console.ReadLine();
                Console.Write("Password: ");
                string Password = Console.ReadLine();
                // The loop ends only when this call, through its ref arguments, sets Role or
                // lowers LoginTry to zero.
                new LoginDatabase().Authentication(Username, Password, ref Role, ref LoginTry);
            }
            Console.WriteLine(Role == null ? "No tries left" : "Role " + Role);
        }
    }
}
