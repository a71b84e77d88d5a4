// Parser for the Power Query formula language (M): a query's formula (one expression) or a section document.
// The callers run it with SLL prediction from `document`; every form below is decided within its own rule.
// Lists (arguments, fields, items, variables, parameters) are flat, so each element is a direct child.
parser grammar PowerQueryParser;

options { tokenVocab = PowerQueryLexer; }

document
    : section_document EOF
    | expression_document EOF
    ;

section_document
    : section
    ;

section
    : literal_attribs? SECTION section_name ';' section_member*
    ;

section_name
    : IDENTIFIER
    ;

section_member
    : literal_attribs? SHARED? section_member_name '=' expression ';'
    ;

section_member_name
    : IDENTIFIER
    ;

expression_document
    : expression
    ;

// Highest precedence first. Postfix forms (invoke, item access, field access) chain to the left:
// Excel.CurrentWorkbook(){[Name="T"]}[Content] is field(item(invoke(identifier))).
// The keyword-led forms at the end take as much as follows them (each, let, if, function, error).
expression
    : expression '(' argument_list? ')'                         # invoke_expression
    | expression '{' item_selector '}' '?'?                     # item_access_expression
    | expression ( field_selector | projection )                # field_access_expression
    | ( field_selector | projection )                           # field_access_expression
    | IDENTIFIER '!' IDENTIFIER                                 # section_access_expression
    | '@'? IDENTIFIER                                           # identifier_expression
    | LITERAL                                                   # literal_expression
    | '[' field_list? ']'                                       # record_expression
    | '{' item_list? '}'                                        # list_expression
    | '(' expression ')'                                        # parenthesized_expression
    | '...'                                                     # not_implemented_expression
    | TYPE primary_type                                         # type_expression
    | ( '+' | '-' | NOT ) expression                            # unary_expression
    | expression META expression                                # metadata_expression
    | expression ( '*' | '/' ) expression                       # multiplicative_expression
    | expression ( '+' | '-' | '&' ) expression                 # additive_expression
    | expression ( '<' | '>' | '<=' | '>=' ) expression         # relational_expression
    | expression ( '=' | '<>' ) expression                      # equality_expression
    | expression AS primary_type                                # as_expression
    | expression IS primary_type                                # is_expression
    | expression AND expression                                 # logical_and_expression
    | expression OR expression                                  # logical_or_expression
    | <assoc = right> expression '??' expression                # null_coalesce_expression
    | EACH expression                                           # each_expression
    | LET variable_list IN expression                           # let_expression
    | IF expression THEN expression ELSE expression             # if_expression
    | '(' parameter_list? ')' return_type? '=>' expression      # function_expression
    | TRY expression ( otherwise_clause | catch_clause )?       # error_handling_expression
    | ERROR expression                                          # error_raising_expression
    ;

argument_list
    : expression ( ',' expression )*
    ;

item_list
    : item ( ',' item )*
    ;

item
    : expression ( '..' expression )?
    ;

field_list
    : field ( ',' field )*
    ;

field
    : field_name '=' expression
    ;

// A generalized identifier: may hold several words, keywords and numbers ([Column 1], [Date Modified], [type]).
field_name
    : ( IDENTIFIER | LITERAL | AND | AS | CATCH | EACH | ELSE | ERROR | IF | IN | IS | LET | META | NOT | OR
      | OTHERWISE | SECTION | SHARED | THEN | TRY | TYPE )+
    ;

item_selector
    : expression
    ;

field_selector
    : required_field_selector '?'?
    ;

required_field_selector
    : '[' field_name ']'
    ;

projection
    : '[' required_selector_list ']' '?'?
    ;

required_selector_list
    : required_field_selector ( ',' required_field_selector )*
    ;

parameter_list
    : parameter ( ',' parameter )*
    ;

// [optional] name [as type]
parameter
    : IDENTIFIER? parameter_name parameter_type?
    ;

parameter_name
    : IDENTIFIER
    ;

parameter_type
    : assertion
    ;

return_type
    : assertion
    ;

assertion
    : AS primary_type
    ;

variable_list
    : variable ( ',' variable )*
    ;

variable
    : variable_name '=' expression
    ;

variable_name
    : IDENTIFIER
    ;

// Type names (text, number, table, function, nullable, ...) are plain names in M; the form tells them apart.
primary_type
    : table_type
    | function_type
    | nullable_type
    | record_type
    | list_type
    | primitive_type
    ;

record_type
    : '[' open_record_marker ']'
    | '[' field_specification_list? ']'
    ;

field_specification_list
    : field_specification ( ',' field_specification )* ( ',' open_record_marker )?
    ;

field_specification
    : field_name ( '=' primary_type )?
    ;

open_record_marker
    : '...'
    ;

list_type
    : '{' primary_type '}'
    ;

// function (parameters) as type
function_type
    : IDENTIFIER '(' parameter_specification_list? ')' return_type
    ;

parameter_specification_list
    : parameter_specification ( ',' parameter_specification )*
    ;

parameter_specification
    : IDENTIFIER? parameter_name parameter_type
    ;

// table [row type]
table_type
    : IDENTIFIER record_type
    ;

// nullable type
nullable_type
    : IDENTIFIER primary_type
    ;

// any, anynonnull, binary, date, ..., text, time, type, null
primitive_type
    : IDENTIFIER
    | TYPE
    | LITERAL
    ;

otherwise_clause
    : OTHERWISE expression
    ;

catch_clause
    : CATCH '(' parameter_list? ')' '=>' expression
    ;

literal_attribs
    : record_literal
    ;

record_literal
    : '[' literal_field_list? ']'
    ;

literal_field_list
    : literal_field ( ',' literal_field )*
    ;

literal_field
    : field_name '=' any_literal
    ;

list_literal
    : '{' literal_item_list? '}'
    ;

literal_item_list
    : any_literal ( ',' any_literal )*
    ;

any_literal
    : record_literal
    | list_literal
    | LITERAL
    ;
