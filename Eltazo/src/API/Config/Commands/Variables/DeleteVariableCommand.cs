/*
 * Holds only the int Id of a variable to delete.
 */
namespace Eltazo.API.Config.Commands.Variables
{
    public class DeleteVariableCommand
    {
        public int Id { get; set; }
    }
}
