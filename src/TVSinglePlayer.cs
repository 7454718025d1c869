using System;

/// <summary>
/// The single-player board (TVSPdata.dat): 25 spots, each with its status, type, question,
/// answer and 5 wrong answers.
/// </summary>
[Serializable]
public class TVSinglePlayer
{
    public int[] SpotStatus = new int[25];
    public int[] SpotType = new int[25];
    public string[] Question = new string[25];
    public string[] Answer = new string[25];
    public string[,] Wrong = new string[25, 5];
}
