namespace EvviVio.Messages.FormField
{
    /// <summary>
    /// Asks for a form field to be created; the store gives it its Id.
    /// </summary>
    public class CreateFormFieldMessage
    {
        public int ServerId { get; set; }
        public string DisplayName { get; set; }
        public int FormFieldId { get; set; }
        public bool CanEdit { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Asks for the form field with this Id to be updated.
    /// </summary>
    public class UpdateFormFieldMessage : CreateFormFieldMessage
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The stored state of a form field.
    /// </summary>
    public class FormFieldDataMessage : CreateFormFieldMessage
    {
        public int Id { get; set; }
    }
}
