/*
 * Sets up a demo of the command framework. Start builds two queues of seven log commands each and
 * hands both to a command controller, and Update then drives that controller from the keyboard.
 * Space flips a flag, Right Arrow asks the controller to execute and Left Arrow asks it to revert.
 * Each call passes the flag and a callback that logs when the step finishes.
 */
using Pelsara.Framework;
using Pelsara.Framework.Commands;
using UnityEngine;

public class CommandTester : MonoBehaviour
{
    /// <summary>
    /// Flipped by Space and passed as the first argument to every Execute and Revert call; starts
    /// false.
    /// </summary>
    private bool autoMoveNext = false;
    private ICommandService commandService;

    private void Start()
    {
        commandService = new Pelsara.Framework.Commands.CommandController();

        //commands
        CommandQueue commandQueue = new CommandQueue();
        commandQueue.AddCommand(new LogCommand("Log 1"));
        commandQueue.AddCommand(new LogCommand("Log 2"));
        commandQueue.AddCommand(new LogCommand("Log 3"));
        commandQueue.AddCommand(new LogCommand("Log 4"));
        commandQueue.AddCommand(new LogCommand("Log 5"));
        commandQueue.AddCommand(new LogCommand("Log 6"));
        commandQueue.AddCommand(new LogCommand("Log 7"));

        //commands
        CommandQueue commandQueue2 = new CommandQueue();
        commandQueue2.AddCommand(new LogCommand("Log 11"));
        commandQueue2.AddCommand(new LogCommand("Log 22"));
        commandQueue2.AddCommand(new LogCommand("Log 33"));
        commandQueue2.AddCommand(new LogCommand("Log 44"));
        commandQueue2.AddCommand(new LogCommand("Log 55"));
        commandQueue2.AddCommand(new LogCommand("Log 66"));
        commandQueue2.AddCommand(new LogCommand("Log 77"));

        // Queue one is added before queue two, and each whole queue goes in as a single item.
        commandService.AddCommand(commandQueue);
        commandService.AddCommand(commandQueue2);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            autoMoveNext = !autoMoveNext;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            commandService.Execute(autoMoveNext, ExecuteCallback);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            commandService.Revert(autoMoveNext, RevertCallback);
        }
    }

    private void ExecuteCallback()
    {
        Debug.Log("Finished Execute");
    }

    private void RevertCallback()
    {
        Debug.Log("Finished Revert");
    }
}
