using System;

// Plays the engine's part: loads the menu, then runs frames for each typed line until input ends.
Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Host.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetBaseException().Message);
    }
}
