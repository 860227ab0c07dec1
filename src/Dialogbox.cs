using System.IO;
using System.Text;
using SFML.Window;
using SFML.System;
using SFML.Graphics;
namespace PierwszaGra
{
/// <summary>
/// Reads a dialogue file in this layout: a tag line, then the text line, then the answer count,
/// then one pair of lines per answer (the answer text and the tag it leads to).
/// </summary>
public class Dialogbox : Help{
private DialogEvents Events;
private Animations Frame;
private Tekst CurrentText;
private Tekst[] PlayerText;
private StreamReader Dialog;
private int AnswerNr = 0;
private string LastDialog;
private string AnswerNrS;
/// <summary>
/// Goto[i] holds the tag that answer i leads to.
/// </summary>
private string[] Goto;
private int ActiveAnswer = 0;
private bool Close = false;
private bool Open = false;
public Dialogbox(Gameloop game)
{
    Frame = new Animations(160,320,704,140, "DialogBox");
    Events = new DialogEvents(game);
    CurrentText = new Tekst(190,340);
    Close = false;
}
public void Update(Gameloop game){
    if(!Close)
    {
        for(int i = 0; i < AnswerNr; i++)
        {
            if(i ==ActiveAnswer)PlayerText[i].SetActive();
            else PlayerText[i].SetUnActive();
        }
    }
    else 
    {
        game.DialogActive = false;
    }
}
/// <summary>
/// Find "Exit" closes the file and the box.
/// </summary>
public void ChangeDialog(string dialog, string Find)
{
    if(Find != "Exit")
    {
        Events.DialogAction(Find, Dialog);
        string PathName = "./dialog/"+dialog+".txt", tag = "";
        // The same file is reopened only when it differs or was closed. Otherwise reading goes on
        // from the current position; a tag not found further on is looked for once more from the
        // top of the file, and a tag missing from the file closes the box.
        if(LastDialog != dialog || !Open){
            Dialog = new StreamReader(PathName, Encoding.UTF8);
            LastDialog = dialog;
            Open = true;
        }
        bool fromTop = false;
        while(tag != Find)
        {
            tag = Dialog.ReadLine();
            if(tag == null)
            {
                if(fromTop){ ChangeDialog(dialog, "Exit"); return; }
                Dialog.Close();
                Dialog = new StreamReader(PathName, Encoding.UTF8);
                fromTop = true;
            }
        }
        CurrentText.ChangeTekst(Dialog.ReadLine(), 730);
        AnswerNrS = Dialog.ReadLine();
        // A node with no answers leads to "Exit": E ends the talk.
        if(AnswerNrS == "0"){ AnswerNr = 0; Goto = new string[] { "Exit" }; }
        else 
        {
            AnswerNr = int.Parse(AnswerNrS);
            PlayerText = new Tekst[AnswerNr];
            Goto = new string[AnswerNr];
        }
        int rows = 0;
        for(int i = 0; i < AnswerNr; i++)
        {
            // Each answer is placed below the main text and all the answers before it, at 17 px
            // per line.
            if(i>0) rows += PlayerText[i-1].RowCount;
            PlayerText[i] = new Tekst(190, 340+CurrentText.RowCount*17 + rows*17);
            PlayerText[i].ChangeTekst("-> " + Dialog.ReadLine(), 730);
            Goto[i] = Dialog.ReadLine();
        }
                Close = false;
    }
    else
    {
        Close = true;
        Dialog.Close();
        Open = false;
    }
}
public void Navigate(KeyEventArgs key, Gameloop game)
{
    if(key.Code == Keyboard.Key.W)
    {
        if(ActiveAnswer > 0 )ActiveAnswer--;
    }
    else if(key.Code == Keyboard.Key.S)
    {
        // The cursor stays within 0..AnswerNr-1.
        if(ActiveAnswer < AnswerNr-1)ActiveAnswer++;
    }
    if(key.Code == Keyboard.Key.E)
    {
        Select(key,game);
    }
}
public void Select(KeyEventArgs key, Gameloop game)
    {
        // Only the first three answers can be chosen.
        switch (ActiveAnswer)
        {
            case 0:
                ChangeDialog(LastDialog, Goto[0]);
                break;
            case 1:
                ChangeDialog(LastDialog, Goto[1]);
                break;
            case 2:
                ChangeDialog(LastDialog, Goto[2]);
                break;
        }
        ActiveAnswer = 0;
    }
public void Show(Gameloop game){
    Frame.Show(game);
    CurrentText.Show(game);
    for(int i = 0; i < AnswerNr; i++)
    {
        PlayerText[i].Show(game);
    }
}


}
}
