// The start: builds the scene, plays its first frame, then runs the commands typed on standard
// input, one a line.
public static class Program
{
    public static void Main()
    {
        System.Console.WriteLine("commands: tap NAME, hit NAME OTHER, wait SECONDS, show");
        ExampleScene.build();
        ExampleScene.frame();
        string strLine;
        while (null != (strLine = System.Console.ReadLine()))
        {
            if (System.Console.IsInputRedirected) System.Console.WriteLine("> " + strLine);
            ExampleScene.run(strLine);
        }
    }
}
