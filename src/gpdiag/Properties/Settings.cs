namespace gpdiag.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Mono writes back no setting that still holds its default value, even when that value,
        /// such as the RememberedNames collection, was changed in place; assigning it first marks
        /// it as set.
        /// </summary>
        public override void Save() {
            this.RememberedNames = this.RememberedNames;
            base.Save();
        }
    }
}
