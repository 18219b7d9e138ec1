// Starts the game on the Unity stand-in: presses the title and manual buttons, then plays one level
// frame by frame, printing what the scripts do, until the fade back to SelectScene is over.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each press puts the button's script on a new Canvas object, calls the handler, and reports the
// last scene name recorded by SceneManager.
System.Console.WriteLine($"Title: button 1 -> {Host.Press<TitleSceneManager>(m => m.OnClickButtom1())}, button 2 -> {Host.Press<TitleSceneManager>(m => m.OnClickButtom2())}");
System.Console.WriteLine($"Manual 1: return -> {Host.Press<Manual_1>(m => m.OnClickButtomReturn())}, next -> {Host.Press<Manual_1>(m => m.OnClickButtomNext())}");
System.Console.WriteLine($"Manual 2: back -> {Host.Press<Manual_2>(m => m.OnClickButtomBack())}, next -> {Host.Press<Manual_2>(m => m.OnClickButtomNext())}");
System.Console.WriteLine($"Manual 3: back -> {Host.Press<Manual_3>(m => m.OnClickButtomBack())}");

var timer = Host.LoadLevel();
// LoadLevel has just recorded "Level", so any entry past this count is a scene that the level
// itself loaded.
int scenesBefore = SceneManager.loaded.Count;
var square = GameObject.Find("Square");
var blocks = GameObject.FindGameObjectsWithTag("BuildingPart");
var timeLeft = GameObject.Find("TimeLeft").GetComponent<Text>();
var score = GameObject.Find("Score").GetComponent<Text>();
string phases = null;

// Color.Equals compares every field exactly, so any colour other than these three, including a
// blend, prints as white.
string Name(Color c) => c.Equals(Color.green) ? "green" : c.Equals(Color.yellow) ? "yellow" : c.Equals(Color.red) ? "red" : "white";
void Show(string what) => System.Console.WriteLine($"t={timer.timer:0.00} {what}");
var sprite = square.GetComponent<SpriteRenderer>();
void ShowBomb() => Show($"Square {square.GetComponent<SquareManager>().state}, {Name(sprite.color)}, scale {square.transform.localScale.x:0.00}, sprite {(sprite.enabled ? "shown" : "hidden")}");
void ShowBlock(GameObject b) => Show($"{b.name} at {b.transform.position}, {b.transform.rotation.eulerAngles.z}°");
// Prints the level's state each time its phases change.
void Run(float until) => Host.RunUntil(until, () =>
{
    // Phases starts as null, so the first frame always prints; after that, output appears only
    // when the set of open windows changes.
    string now = Host.Phases();
    if (now == phases)
    {
        return;
    }
    phases = now;
    Show($"[{phases}] {timeLeft.text} ({Name(timeLeft.color)}) | sounds: {Host.Sounds()} | score: {score.text}");
    ShowBomb();
    foreach (var b in blocks)
    {
        var body = b.GetComponent<Rigidbody2D>();
        Show($"{b.name}: simulated {body.simulated}, gravityScale {body.gravityScale}");
    }
});

// Prints the bomb after each tenth of a second, even when no phase changes, so its flashing and
// growth can be seen.
for (float t = 0.1f; t < 0.5f; t += 0.1f)
{
    Run(t);
    ShowBomb();
}
Run(11);
// Block1's box covers the start point, so the block moves with the pointer; the tests expect it to
// end at (1, 2).
Host.Drag(new Vector3(0.25f, 0.25f, 0), new Vector3(1.25f, 2.25f, 0));
System.Console.Write("drag from (0.25, 0.25) to (1.25, 2.25): ");
ShowBlock(blocks[0]);
Host.Click(1, blocks[0].transform.position);
System.Console.Write("right click: ");
ShowBlock(blocks[0]);
// Each right click adds 90°, and Quaternion.Euler wraps 360 to 0, so the fourth click returns
// Block2 to 0°.
for (int i = 0; i < 4; i++)
{
    Host.Click(1, blocks[1].transform.position);
    System.Console.Write("right click: ");
    ShowBlock(blocks[1]);
}
Host.Touch(new Vector3(3.5f, 0.5f, 0));
// Host.Touch does not set buttonsDown, and leftHeld is false afterwards, so the drag message is
// sent by hand here.
Input.mousePosition = new Vector3(4.5f, 1.5f, 0);
blocks[1].SendMessage("OnMouseDrag");
System.Console.Write("touch at (3.50, 0.50), then dragged to (4.50, 1.50): ");
ShowBlock(blocks[1]);
Run(27.5f);
// Before the fade begins, alpha may already be zero, so the loop also waits until a new scene has
// been recorded; it prints every fifth frame, 0.1 s apart.
for (int frame = 0; SceneManager.loaded.Count == scenesBefore || GUI.color.a > 0; frame++)
{
    Host.Frame();
    if (frame % 5 == 0)
    {
        System.Console.WriteLine($"fade +{frame * Host.FrameTime:0.00} s: alpha {GUI.color.a:0.00}, scenes loaded: {string.Join(", ", SceneManager.loaded.Skip(scenesBefore))}");
    }
}
System.Console.WriteLine($"fade over, scenes loaded: {string.Join(", ", SceneManager.loaded.Skip(scenesBefore))}");
