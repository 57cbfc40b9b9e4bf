/*
 * Writes a file into a temporary folder and reports whether the folder outlives its using block.
 */
#:project ../src/Dalrilor.Common.csproj
using Dalrilor.Common.IO;

// Declared outside the using block so it stays readable after disposal.
string path;
using (var temp = new TempDirectory())
{
    path = temp.FileName;
    File.WriteAllText(Path.Combine(path, "hello.txt"), "hello");
    Console.WriteLine($"{path} holds {Directory.GetFiles(path).Length} file(s)");
}
Console.WriteLine($"exists after the block: {Directory.Exists(path)}");
