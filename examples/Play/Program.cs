// Starts the game and plays it by typed commands, one a line: tap OBJECT METHOD [ARG],
// type OBJECT TEXT, wait SECONDS, look.
using System;
using System.Reflection;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine("The game is running. Commands: tap OBJECT METHOD [ARG], type OBJECT TEXT, wait SECONDS, look");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }
}
