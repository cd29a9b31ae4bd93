namespace torneTec.EIF.Datahandler.Application.dsEcuService.Relation
{
    /// <summary>
    /// Relation classes for the different relation types in class diagram.
    /// </summary>
    public class Relations
    {
    }
}
