// The game server's rooms (stand-in): the players in each room, to whom its messages and chats go.
using System.Collections.Generic;

namespace GameServer
{
    internal partial class Room
    {
        public readonly List<Player> Players = new List<Player>();
    }

    internal partial class Player
    {
        /// <summary> The room the player is in, or null. </summary>
        public Room Room;
    }
}
