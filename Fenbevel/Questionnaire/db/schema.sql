-- Questionnaire database (Online configuration) for MariaDB in ORACLE mode. Column order is the
-- one that the INSERT ... VALUES statements of Fenbevel/Questionnaire need.
create database if not exists evaluation character set utf8mb4;
create database if not exists params character set utf8mb4;
create database if not exists ksmanage character set utf8mb4;

create table evaluation.tb_version (template_no int, template_name varchar(100), template_content varchar(500), template_type varchar(10),
  template_file varchar(300), client_type varchar(10));
create table evaluation.tb_title (template_no int, title_no int, title_name varchar(200), title_content varchar(500));
create table evaluation.tb_sub_title (template_no int, title_no int, sub_title_no int, sub_title_name varchar(500), sub_title_content varchar(500),
  answer_type varchar(2), sub_title_visible varchar(2), required varchar(2));
create table evaluation.tb_answer_model (template_no int, title_no int, sub_title_no int, answer_no varchar(10), answer_content varchar(500), answer_score int);
create table evaluation.tb_advice (template_no int, advice_no bigint, advice_name varchar(100), lower_limit bigint, upper_limit bigint, advice_content varchar(2000));
create table evaluation.tb_answers (template_no int, qnaire_no int, title_no int, sub_title_no int, answer_value varchar(200));
create table evaluation.tb_customer_info (template_no int, branch_code varchar(10), qnaire_no int, cust_no varchar(20), client_name varchar(100),
  client_type varchar(10), open_date varchar(8), sex varchar(2), score int, make_date varchar(8), operator varchar(20), email varchar(100), tel varchar(30));
create table evaluation.tb_reg (branch_code varchar(10), branch_name varchar(100), reg_key varchar(500));
create sequence evaluation.seq_template start with 10;
create sequence evaluation.seq_customer_info start with 1;

create table params.tb_branch (branch_code varchar(10), branch_name varchar(100));
create table ksmanage.tb_op_log (op_date varchar(8), op_time varchar(8), user_code varchar(20), subsystem_code varchar(4), function_name varchar(100),
  tablename varchar(100), log varchar(1000));
