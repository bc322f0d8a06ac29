/*
 * A model's columns as callers send and receive them, without the entity's navigations.
 */
namespace Model
{
    public class FreezbeModel
    {
        public int Id_Freezbe { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public double PUHT { get; set; }
        public string? Gamme { get; set; }
        public int? Id_Manufacturing { get; set; }
    }
}
