/*
 * Command payload naming the task to delete by its integer id.
 */
namespace Eltazo.API.Config.Commands.Tasks
{
    public class DeleteTaskCommand
    {
        public int Id { get; set; }
    }
}
