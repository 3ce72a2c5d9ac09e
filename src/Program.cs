/*
 * Shows a console banner, then launches a separate emulator executable and launches it again each
 * time it exits, writing a timestamped line per restart. Main prints the banner and sets the
 * window title, then hands control to renneNixRestarter, which never returns. If any step in the
 * restart loop throws, the loop ends, a red error line is printed and the program stays in an
 * endless empty loop.
 */
using System;
using System.Diagnostics;

class Restarter
{
    /// <summary>
    /// Starts the emulator, waits for it to exit, then starts it again. Each restart goes back to
    /// the top of the try block, so this method never returns.
    /// </summary>
    static void renneNixRestarter()
    {
        // The try wraps the whole loop, so an exception from any step, including the window
        // sizing, leaves the loop for good and lands in the catch block.
        try
        {
        restart:
            Console.WindowWidth = 90;
            Console.WindowHeight = 30;
            // A new Process object is made on every pass because the previous one is disposed at
            // the end of the pass.
            Process Emulator = new Process();
            // The name has no directory. If the file can't be started, Start throws and the catch
            // block reports it.
            Emulator.StartInfo.FileName = "renneNix Emulator.exe";
            Emulator.Start();
            // Blocks with no timeout until the emulator process ends.
            Emulator.WaitForExit();
            // Releases this pass's process handle before the next pass, so handles don't pile up
            // over many restarts.
            Emulator.Dispose();
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.Write("[");
            Console.Write(DateTime.Now.ToString() + "] ");
            Console.ForegroundColor = ConsoleColor.Green;
            Console.Write("renneNix Emulator fechou, reiniciando...");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.Beep();
            // Going back to the top restarts the process, with no deeper call. A successful start
            // never falls through to the loop below.
            goto restart;
        }
        catch
        {
            // The catch has no exception type, so any failure gets the same not-found message.
            Console.Beep();
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.Write("[");
            Console.Write(DateTime.Now.ToString() + "] ");
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Write("O Arquivo renneNix Emulator.exe não foi encontrado, tente novamente.");
        }
        // Keeps the program alive after a failure so the message stays on screen.
        for (;;) ;
    }

    static void Main()
    {
        // Hides the cursor for the banner and the log lines.
        Console.CursorVisible = false;
        Console.WriteLine("");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          i     DDDDDD     EEEEEE     L          U    U      X    X     EEEEEE");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          I     D     D    E          L          U    U       X  X      E");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          I     D     D    E          L          U    U        XX       E");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          I     D     D    EEE        L          U    U       X  X      EEE");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          I     D     D    E          L          U    U      X    X     E");
        Console.ForegroundColor = ConsoleColor.Red;
        Console.WriteLine("          I     DDDDDD     EEEEEE     LLLLLL     UUUUUU     X      X    EEEEEE");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("          --------------------------------------------------------------------");
        Console.ForegroundColor = ConsoleColor.Cyan;
        Console.WriteLine("                                                      Restarter for renneNixEMU");
        Console.Title = "renneNix Restarter - For renneNixEMU BETA 1 // BETA 2";
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.WriteLine("");
        Console.WriteLine("Restarter iniciando...");
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.WriteLine("Procurando o arquivo 'renneNix Emulator.exe' por favor não feche a janela.");
        // This line is printed before the first start is tried.
        Console.ForegroundColor = ConsoleColor.Gray;
        Console.Write("[");
        Console.Write(DateTime.Now.ToString() + "] ");
        Console.ForegroundColor = ConsoleColor.Green;
        Console.Write("Emulator encontrado! Iniciando renneNix Emulator...");
        Console.ForegroundColor = ConsoleColor.Magenta;
        Console.WriteLine();
        // Does not return.
        renneNixRestarter();
    }
    
}
