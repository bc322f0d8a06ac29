/*
 * A process's columns as callers exchange them, without its list of models.
 */
namespace Model
{
    public class ManufacturingModel
    {
        public int Id_Manufacturing { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public string? Freezbe_model { get; set; }
        public string? Details { get; set; }
    }
}
