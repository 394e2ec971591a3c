/*
 * Runs the game as a text console. Each line read from standard input goes to GameConsole.Do and
 * its reply is printed, until the game reports Ended or input runs out; End is then called.
 */
using System;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool echo = Console.IsInputRedirected;
            GameConsole game = new GameConsole(AppContext.BaseDirectory.TrimEnd('/'));
            Console.WriteLine("Logo. Commands: show, click NAME, type NAME TEXT, pick NAME INDEX, slide NAME VALUE, drag NAME X Y, key space|escape, mouse left|right, wait SECONDS.");
            string line;
            while (!game.Ended && (line = Console.ReadLine()) != null)
            {
                // With piped input, commands are echoed so the output reads as a transcript.
                if (echo) Console.WriteLine("> " + line);
                Console.Write(game.Do(line));
            }
            game.End();
        }
    }
}
