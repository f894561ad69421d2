/*
 * Drives the player queue on a WPF Dispatcher. Each raised event posts OnExecute at
 * ApplicationIdle priority; OnExecute first tries to answer and dequeue the finished head item,
 * then executes the current head item and posts again. The loop keeps re-posting while items
 * remain and stops once the queue is empty, and idle priority lets the dispatcher's other work run
 * between passes.
 */
using Dynamo.Logging;
using Dynamo.Models;
using Dynamo.ViewModels;
using DynamoPlayer;
using System.Linq;
using System.Windows.Threading;

namespace DynamoPlayerExtension.Host
{
    public sealed class PlayerHostDynamoDefault : PlayerHostDynamo
    {
        readonly System.Action executionEvent;
        private readonly Dispatcher executionThread;

        public PlayerHostDynamoDefault(PlayerServer server, DynamoViewModel dynamoViewModel, DynamoModel dynamoModel, Dispatcher dispatcher)
           : base(server, dynamoViewModel, dynamoModel)
        {
            executionEvent += OnExecute;
            executionThread = dispatcher;

            if (server == null ||
                this.DynamoModel == null ||
                dispatcher == null)
            {
                Dynamo.Logging.LogMessage.Error("Invalid dynamo default host configuration");
            }
        }

        protected override void RaiseExecutionEvent()
        {

            // With a null dispatcher nothing is posted, so the queue is never processed; the
            // constructor has already logged that case.
            executionThread?.BeginInvoke(DispatcherPriority.ApplicationIdle, executionEvent);
        }

        private void OnExecute()
        {
            RemovePlayerItemInProgress();
            ExecuteNextPlayerItem();
        }

        private void ExecuteNextPlayerItem()
        {
            lock (PlayerItems)
            {
                if (PlayerItems.Count > 0)
                {
                    ExecutePlayerItem(PlayerItems.First());
                    // Re-raising only posts to the dispatcher, so the next pass runs later rather
                    // than recursively inside this lock.
                    RaiseExecutionEvent();
                }

            }
        }

    }
}
