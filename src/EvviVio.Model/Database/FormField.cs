using SQLite;
using EvviVio.Interfaces;

namespace EvviVio.Model.Database
{
    public class FormField : DbRecord, IKeyIndexed, IModel
    {
        /// <summary>
        /// SQLite-net assigns Id on insert, so new rows leave it zero; IdForm links fields to a
        /// form.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public virtual int Id { get; set; }
        public int IdForm { get; set; }
        public string Column { get; set; }
        public int Order { get; set; }
        public bool PrimaryKey { get; set; }
        public bool AutoGenerate { get; set; }
        public string Type { get; set; }
        public int Length { get; set; }
        public int Precision { get; set; }
        public int ServerId { get; set; }
        public string DisplayName { get; set; }
        public int FormFieldId { get; set; }
        public bool CanEdit { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// The SQL generators read Name as the column, FieldType as the table the field belongs
        /// to, and DataType as the column's SQL type.
        /// </summary>
        public virtual string Name { get; set; }
        public string FieldType { get; set; }
        public string DataType { get; set; }
    }
}
