using System;
using System.Globalization;
using GameServer;
using UnityEngine.StandIn;

namespace Host
{
    /// <summary>dotnet run --project host -- [scene] [seconds]: starts the game's web services, loads the
    /// scene (build index 0 by default) and runs the frame loop for the seconds given.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : Scenes.BuildList[0];
            float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10f;
            using (WebServices server = Player.Boot())
            {
                Player.Play(scene);
                Engine.Run(seconds);
                Engine.Broadcast("OnApplicationQuit");
                Console.WriteLine("Stopped in scene " + Engine.ActiveScene + " after " + seconds + " s");
            }
            return 0;
        }
    }
}
