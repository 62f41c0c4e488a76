/*
 * Serializable data carrier for a query template: an Id, a description, two separate script texts
 * for the CLR and T-SQL forms, and a list of template parameters.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{	
    [Serializable]
	public class QueryTemplateDto:IQueryTemplateDto
	{
        private Guid id;
        
        
        private string description;
        
        
        private string sqlScriptCLR;
        
        
        private string sqlScriptTSQL;
        
        private List<ITemplateParameterDto> parameters;              

        public QueryTemplateDto()
        {
            // Only Id is initialized, with a freshly generated key. Parameters stays null until a
            // caller assigns a list, unlike the self-initializing lists in EventDefinitionDto.
            id = (Guid) PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }        
       
        public string Description
        {
            get{return description;}
            set{this.description = value;}
        }
        

        public string SqlScriptCLR
        {
            get{return sqlScriptCLR;}
            set{sqlScriptCLR = value;}
        }


        public string SqlScriptTSQL
        {
            get { return sqlScriptTSQL; }
            set { sqlScriptTSQL = value; }
        }

        public List<ITemplateParameterDto> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
    }
}
